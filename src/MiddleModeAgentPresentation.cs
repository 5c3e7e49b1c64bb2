using System.Drawing;
using System.Windows.Forms;

namespace Calculator
{
    /// <summary>
    /// Puts the output selector on the form, showing the first option, wired to Main.change_output.
    /// </summary>
    public class MiddleModeAgentPresentation
    {
        public MiddleModeAgentPresentation(Main UI, string[] outOptions)
        {
            var selector = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Bounds = new Rectangle(12, 72, 300, 28) };
            selector.Items.AddRange(outOptions);
            selector.SelectedIndex = 0;
            selector.SelectedIndexChanged += UI.change_output;
            UI.Controls.Add(selector);
        }
    }
}
