using System;

namespace Calculator
{
    /// <summary>
    /// Holds the output option, the first at start, and the input mode that tokens come from.
    /// </summary>
    public class MiddleModeAgentAbstraction
    {
        private static readonly String[] outOptions = { "SPEECH Output", "TEX Output", "SPEECH and TEX Output" };
        private int outOption = 0;
        private String mode = "KeyboardAndMouse";

        public String[] getOutOptions()
        {
            return outOptions;
        }

        public String getOutOption()
        {
            return outOptions[outOption];
        }

        public void setOutOption(int index)
        {
            outOption = index;
        }

        public String getMode()
        {
            return mode;
        }

        public void setMode(String mode)
        {
            this.mode = mode;
        }
    }
}
