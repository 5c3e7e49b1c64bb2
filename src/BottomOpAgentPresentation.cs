using System.Drawing;
using System.Windows.Forms;

namespace Calculator
{
    /// <summary>
    /// Puts the operator buttons in the keypad's right column, wired to Main.operation_btn_click.
    /// </summary>
    public class BottomOpAgentPresentation
    {
        private static readonly string[] operations = { "^", "*", "-", "+" };

        public BottomOpAgentPresentation(Main UI)
        {
            for (int row = 0; row < operations.Length; row++)
            {
                var b = new Button { Text = operations[row], Bounds = new Rectangle(462, 110 + 70 * row, 142, 60) };
                b.Click += UI.operation_btn_click;
                UI.Controls.Add(b);
            }
        }
    }
}
