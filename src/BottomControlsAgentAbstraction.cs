using System;

namespace Calculator
{
    /// <summary>
    /// Turns a control button's text into the token that TopLevelAbstraction expects ("back" is the
    /// empty string, as in TopLevelControl's commands), and keeps the input mode.
    /// </summary>
    public class BottomControlsAgentAbstraction
    {
        private String mode = "KeyboardAndMouse";

        public String update(String control)
        {
            return control == "back" ? "" : control;
        }

        public String changeMode(String mode)
        {
            this.mode = mode ?? (this.mode == "Speech" ? "KeyboardAndMouse" : "Speech");
            return this.mode;
        }
    }
}
