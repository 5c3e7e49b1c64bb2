using System.Drawing;
using System.Windows.Forms;

namespace Calculator
{
    /// <summary>
    /// Puts the digit buttons on the form as a keypad, 7 8 9 on top and 0 below 1 2 3, wired to
    /// Main.number_click.
    /// </summary>
    public class BottomNumAgentPresentation
    {
        public BottomNumAgentPresentation(Main UI)
        {
            for (int digit = 0; digit <= 9; digit++)
            {
                var column = digit == 0 ? 1 : (digit - 1) % 3;
                var row = digit == 0 ? 4 : 3 - (digit - 1) / 3;
                var b = new Button { Text = digit.ToString(), Bounds = new Rectangle(12 + 150 * column, 110 + 70 * row, 140, 60) };
                b.Click += UI.number_click;
                UI.Controls.Add(b);
            }
        }
    }
}
