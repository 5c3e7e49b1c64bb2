using System;
using System.Drawing;
using System.Speech.Recognition;
using System.Speech.Synthesis;
using System.Windows.Forms;

namespace Calculator
{
    /// <summary>
    /// Shows the display and the TeX box, speaks tokens and results, and starts or stops the speech
    /// recognizer when the input mode changes. The form's key presses go to Main.listen_for_keys.
    /// </summary>
    public class TopLevelPresentation
    {
        private readonly Main UI;
        private readonly TextBox display;
        private readonly TextBox texBox;
        private readonly SpeechSynthesizer synthesizer = new SpeechSynthesizer();
        private SpeechRecognitionEngine recognizer;
        private Computation C = new Computation();

        public TopLevelPresentation(Main UI)
        {
            this.UI = UI;
            display = new TextBox
            {
                Name = "display", ReadOnly = true, TextAlign = HorizontalAlignment.Right,
                Font = new Font(FontFamily.GenericSansSerif, 24), Bounds = new Rectangle(12, 12, 592, 50)
            };
            texBox = new TextBox
            {
                Name = "texBox", ReadOnly = true, Multiline = true, ScrollBars = ScrollBars.Vertical,
                Bounds = new Rectangle(12, 460, 592, 164)
            };
            UI.Controls.Add(display);
            UI.Controls.Add(texBox);
            UI.KeyPreview = true;
            UI.KeyPress += UI.listen_for_keys;
        }

        public void update(String data)
        {
            display.Text = data;
        }

        public void appendTEX(String results)
        {
            texBox.Lines = results.Split('\n');
        }

        public void updateTEXBox(String status)
        {
            texBox.Text = status;
        }

        /// <summary>
        /// Says an operator by its friendly name, "=" as the result in data, and any other token as
        /// it is.
        /// </summary>
        public void speak(String message, String data)
        {
            if (C.knowsOperator(message)) message = C.getFriendlyOpName(message);
            else if (message == "=") message = data;
            synthesizer.Speak(message);
        }

        public void notifySpeechEngine(String mode)
        {
            if (mode == "Speech")
            {
                if (recognizer == null)
                {
                    recognizer = new SpeechRecognitionEngine();
                    recognizer.SetInputToDefaultAudioDevice();
                    recognizer.LoadGrammar(new DictationGrammar());
                    recognizer.SpeechRecognized += UI.respondToSpeech;
                }
                recognizer.RecognizeAsync(RecognizeMode.Multiple);
            }
            else if (recognizer != null)
            {
                recognizer.RecognizeAsyncStop();
            }
        }
    }
}
