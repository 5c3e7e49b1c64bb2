/*
 * Coordinates the top level of the calculator. It accepts messages from the recognised input
 * modes, lets the abstraction apply them, then refreshes the display, speaks the change and
 * appends TeX history. It also maps spoken or typed command words to control messages, using
 * "clear", "back" and "parentheses". The output option is read from the main form's middle mode
 * control on every update.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Calculator
{
    public class TopLevelControl : IObserver
    {
        private static readonly List<String> modalities = new List<String> { "Speech", "KeyboardAndMouse" };
        /// <summary>
        /// Command words map to the control strings the abstraction expects. "back" maps to the
        /// empty string, which launchControl treats as delete-last-character.
        /// </summary>
        private static readonly Dictionary<String, String> commands =
          new Dictionary<String, String>
          {
                {"clear", "Clear"},
                {"back", ""},
                {"parentheses", "( )"}
          };
        private TopLevelAbstraction abstraction;

        private TopLevelPresentation presentation;
        private readonly Main UI;

        private Computation C;

        public TopLevelControl(Main UI)
        {
            this.UI = UI;
            this.C = new Computation();
            abstraction = new TopLevelAbstraction();
            presentation = new TopLevelPresentation(this.UI);
        }

        public bool knowsCommand(string command)
        {
            return commands.Keys.Contains(command);
        }

        public string getCommand(string word)
        {
            return commands[word];
        }

        public String askForData()
        {
            return abstraction.getData();
        }

        /// <summary>
        /// Messages from any mode outside the two listed are ignored.
        /// </summary>
        public void update(String message, String mode)
        {
            if (modalities.Contains(mode))
            {
                String lastRes = askForData();

                // We need to check to see if the minus control is not repeating. this is on a case by case basis, but mostly seems to apply to
                //numbers.
                try
                {
                    // A message such as "-3" that follows a number on display is preceded by a "+"
                    // sent through the middle mode control, giving "5 + -3". A bare "-" and the
                    // sign toggle are exempt.
                    if (message.Contains("-") && lastRes[lastRes.Length - 1] != ' ' && !C.knowsOperator(lastRes[lastRes.Length - 1].ToString()))
                    {
                        if (message != "-" && message != "+/-")
                            UI.middleModeControl.NotifyBottomLevelControl("+");
                    }
                }
                catch (IndexOutOfRangeException)
                {
                    // An empty display makes the index -1 and throws. Sending "0" first seeds the
                    // display, and the inner call then skips this check because its message has no
                    // "-".
                    this.update("0", "KeyboardAndMouse");
                }

                UpdateAbstraction(message);
                UpdatePresentation(mode);
            }
        }

        public String getOutputSelection()
        {
            return UI.middleModeControl.askForOutOption();
        }

        public void notifyModeChange(string mode)
        {
            presentation.notifySpeechEngine(mode);
        }

        private void UpdatePresentation(String mode)
        {
            presentation.update(askForData());
        }

        private void UpdateAbstraction(String message)
        {
            // The output option is read once per message, and the same value is passed to the
            // abstraction and used for the checks below.
            var option = getOutputSelection();
            abstraction.update(message, option);

            var totalRes = abstraction.getTotalResult();

            if (option != "TEX Output")
            {
                // The empty back message and bracket messages are renamed before they are spoken.
                if (message == "") message = "back";
                else if (message.Contains("(") || message.Contains(")")) message = "parenthesis";
                presentation.speak(message, abstraction.getData());
            }

            // The equation total is non-empty only right after an evaluated "=", so history is
            // appended once per evaluation.
            if (option != "SPEECH Output" && totalRes != "")
            {
                presentation.appendTEX(abstraction.getResults());
            }
        }

        public void sendStatusMessage(string status)
        {
            presentation.updateTEXBox(status);
        }
    }
}
