using System;

namespace Calculator
{
    /// <summary>
    /// Middle agent. It passes each token from the bottom agents to TLC with the current input mode,
    /// sends operators down to the operator agent for TLC, and keeps the output option.
    /// </summary>
    public class MiddleModeAgentControl : ISubject
    {
        private MiddleModeAgentPresentation presentation;
        private MiddleModeAgentAbstraction abstraction;
        private readonly Main UI;

        public MiddleModeAgentControl(Main UI)
        {
            this.UI = UI;
            abstraction = new MiddleModeAgentAbstraction();
            presentation = new MiddleModeAgentPresentation(this.UI, abstraction.getOutOptions());
        }

        /// <summary>
        /// Selects the output option by its index in the output selector, given as a string.
        /// </summary>
        public void update(String index)
        {
            abstraction.setOutOption(Int32.Parse(index));
        }

        public String askForOutOption()
        {
            return abstraction.getOutOption();
        }

        public void Notify(String result)
        {
            UI.TLC.update(result, abstraction.getMode());
        }

        public void NotifyBottomLevelControl(String operation)
        {
            UI.bottomOpControl.update(operation);
        }

        public void notifyModeChange(String mode)
        {
            abstraction.setMode(mode);
            UI.TLC.notifyModeChange(mode);
            UI.TLC.sendStatusMessage("Input mode: " + mode);
        }
    }
}
