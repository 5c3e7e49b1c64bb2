/*
 * Forwards an operator from the bottom operator panel into the rest of the calculator. An operator
 * given to update passes through the abstraction first, and that result goes on to Notify. Notify
 * hands its text to the main form's middle mode control, whatever its source.
 */
using System;

namespace Calculator
{
    public class BottomOpAgentControl : ISubject
    {
        private BottomOpAgentPresentation presentation;
        private BottomOpAgentAbstraction abstraction;
        private readonly Main UI;

        public BottomOpAgentControl(Main UI)
        {
            this.UI = UI;
            presentation = new BottomOpAgentPresentation(this.UI);
            abstraction = new BottomOpAgentAbstraction();
        }

        public void update(String operation)
        {
            UpdateAbstraction(operation);
        }

        private void UpdatePresentation(String operation)
        {
        }

        private void UpdateAbstraction(String operation)
        {
            // The value returned by the abstraction is sent on at once, so every call to update
            // ends in exactly one Notify.
            Notify(abstraction.update(operation));
        }

        public void Notify(String result)
        {
            UI.middleModeControl.Notify(result);
        }
    }
}
