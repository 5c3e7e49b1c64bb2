using System;

namespace Calculator
{
    /// <summary>
    /// Bottom-level agent for digit buttons. The result of its abstraction is passed up to the
    /// middle mode control.
    /// </summary>
    public class BottomNumAgentControl : ISubject
    {
        private BottomNumAgentPresentation presentation;
        private BottomNumAgentAbstraction abstraction;
        private readonly Main UI;

        public BottomNumAgentControl(Main UI)
        {
            this.UI = UI;
            presentation = new BottomNumAgentPresentation(this.UI);
            abstraction = new BottomNumAgentAbstraction();
        }

        public void update(String number)
        {
            Notify(abstraction.update(number));
        }

        public void Notify(String result)
        {
            UI.middleModeControl.Notify(result);
        }
    }
}
