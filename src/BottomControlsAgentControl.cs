using System;

namespace Calculator
{
    /// <summary>
    /// Bottom-level agent for the control buttons and the microphone button. Commands and "=" are
    /// passed up to the middle mode control, and so is a change of input mode.
    /// </summary>
    public class BottomControlsAgentControl : ISubject
    {
        private BottomControlsAgentPresentation presentation;
        private BottomControlsAgentAbstraction abstraction;
        private readonly Main UI;

        public BottomControlsAgentControl(Main UI)
        {
            this.UI = UI;
            presentation = new BottomControlsAgentPresentation(this.UI);
            abstraction = new BottomControlsAgentAbstraction();
        }

        public void update(String control)
        {
            Notify(abstraction.update(control));
        }

        /// <summary>
        /// Switches to the given input mode, or to the other one when mode is null.
        /// </summary>
        public void pushModeChange(String mode)
        {
            UI.middleModeControl.notifyModeChange(abstraction.changeMode(mode));
        }

        public void Notify(String result)
        {
            UI.middleModeControl.Notify(result);
        }
    }
}
