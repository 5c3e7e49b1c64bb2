using System.Drawing;
using System.Windows.Forms;

namespace Calculator
{
    /// <summary>
    /// Puts the control buttons around the keypad, wired to Main.control_btn, and the microphone
    /// button beside the output selector, wired to Main.btn_mic_Click.
    /// </summary>
    public class BottomControlsAgentPresentation
    {
        private static readonly string[] controls = { "Clear", "back", "( )", "+/-", "=" };
        private static readonly Rectangle[] places =
        {
            new Rectangle(12, 110, 140, 60), new Rectangle(162, 110, 140, 60), new Rectangle(312, 110, 140, 60),
            new Rectangle(12, 390, 140, 60), new Rectangle(312, 390, 292, 60)
        };

        public BottomControlsAgentPresentation(Main UI)
        {
            for (int i = 0; i < controls.Length; i++)
            {
                var b = new Button { Text = controls[i], Bounds = places[i] };
                b.Click += UI.control_btn;
                UI.Controls.Add(b);
            }
            var mic = new Button { Text = "Microphone", Bounds = new Rectangle(462, 68, 142, 32) };
            mic.Click += UI.btn_mic_Click;
            UI.Controls.Add(mic);
        }
    }
}
