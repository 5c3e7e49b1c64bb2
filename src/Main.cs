using System;
using System.Windows.Forms;
using System.Linq;
using System.Speech.Recognition;

namespace Calculator
{
    /// <summary>
    /// Main form for the calculator. Button clicks, key presses and recognized speech all pass
    /// through the agent controls, which in the end send every token to TLC.
    /// </summary>
    public class Main : Form
    {
        public BottomControlsAgentControl bottomControls;

        public BottomOpAgentControl bottomOpControl;

        public BottomNumAgentControl bottomNumControl;

        public MiddleModeAgentControl middleModeControl;

        public TopLevelControl TLC;

        private Computation C = new Computation();
        private WordParser W = new WordParser();
        private System.ComponentModel.IContainer components = null;

        public Main()
        {
            InitializeComponent();

            // The agents are built after InitializeComponent, and each one is given this form. TLC
            // is built last and then seeded with "0" so the display starts from a value.
            bottomOpControl = new BottomOpAgentControl(this);
            bottomNumControl = new BottomNumAgentControl(this);
            bottomControls = new BottomControlsAgentControl(this);
            middleModeControl = new MiddleModeAgentControl(this);
            TLC = new TopLevelControl(this);
            TLC.update("0", "KeyboardAndMouse");
        }

        public void operation_btn_click(object sender, EventArgs e)
        {
            var b = (Button)sender;
            bottomOpControl.update(b.Text);
        }

        public void number_click(object sender, EventArgs e)
        {
            var c = (Button)sender;
            bottomNumControl.update(c.Text);
        }

        public void control_btn(object sender, EventArgs e)
        {
            var b = (Button)sender;
            bottomControls.update(b.Text);
        }

        public void respondToSpeech(object sender,
       SpeechRecognizedEventArgs e)
        {
            interfaceWithPAC(e.Result.Text);
        }

        public void btn_mic_Click(object sender, EventArgs e)
        {
            bottomControls.pushModeChange(null);
        }

        public void listen_for_keys(object sender, KeyPressEventArgs e)
        {
            var message = e.KeyChar.ToString();
            // Either parenthesis key is turned into the single "parentheses" command. The
            // abstraction then decides whether to open or close a group.
            message = (message == "(" || message == ")") ? "parentheses" : message;
            interfaceWithPAC(message);
        }

        /// <summary>
        /// Walks the message one space-separated token at a time. Number words next to each other
        /// are merged into one number, which is sent when anything but a number word, or the end of
        /// input, follows. Operators, commands and "=" go straight out. The first token that matches
        /// nothing stops the loop.
        /// </summary>
        private void interfaceWithPAC(string message)
        {
            // "To The" is the spoken name of ^. "The" is dropped so that "To" alone stands for it.
            message = message.Replace("The", "");
            string word;
            string cleanedWord;
            int count;

            string[] split = message.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries); //split on white space:
            var s = "";
            count = 0;
            foreach (string ele in split)
            {
                word = ele.Replace(",", "");
                cleanedWord = word;

                // since no operator is digit, first check is just extra cautious.
                if (!C.knowsOperator(word) && word != "=")
                {
                    word = W.wordToLong(word);
                }

                if (long.TryParse(word, out _))
                {
                    // look one token ahead to decide whether to concatenate string together or not.
                    if ((count + 1) < split.Length)
                    {

                        // One token of look-ahead. When the next token is not a number word (an
                        // operator, "=", a command or anything else), the number words gathered so
                        // far are flushed as a single number. Otherwise this word is appended and
                        // collection goes on.
                        if (!long.TryParse(W.wordToLong(split[(count + 1)].Replace(",", "")), out _))
                        {
                            if (s == "") s = word; else s = s + " " + cleanedWord;
                            bottomNumControl.Notify(W.wordToLong(s.Trim()));
                            s = "";
                        }
                        else
                        {
                            s = s + " " + cleanedWord;
                        }
                    }
                    else
                    {
                        // This is the last token, so whatever has been gathered is flushed here.
                        // Without this, a trailing number would be lost.
                        if (s == "") s = word; else s = s + " " + cleanedWord;
                        bottomNumControl.Notify(W.wordToLong(s.Trim()));
                        s = "";
                    }
                }

                else if (C.knowsOperator(word))
                {
                    bottomOpControl.Notify(word);
                }

                else if (TLC.knowsCommand(cleanedWord.ToLower()) || cleanedWord.Contains("par") || cleanedWord == "\b" || cleanedWord == ((char)Keys.Escape).ToString())
                {
                    // Any word containing "par" counts as parentheses, so speech variants match.
                    // Backspace and Escape become "back" and "clear".
                    if (cleanedWord.Contains("par"))
                        cleanedWord = "parentheses";
                    else if (cleanedWord == "\b")
                        cleanedWord = "back";
                    else if (cleanedWord == ((char)Keys.Escape).ToString())
                        cleanedWord = "clear";
                    word = TLC.getCommand(cleanedWord.ToLower());
                    bottomControls.Notify(word);
                }

                else if (word == "=")
                {
                    bottomControls.Notify(word);
                }

                //Check for an exit. This lets us get out the program from speech with no math having to happen.
                else if (message.ToLower().Contains("exit") || message.ToLower().Contains("quit"))
                {
                    Application.Exit();
                }

                else
                {
                    // An unrecognized token ends parsing. Tokens after it are ignored.
                    break;
                }

                count++;
            }
        }

        public void change_output(object sender, EventArgs e)
        {
            var c = (ComboBox)sender;
            // The selected index is passed on as a string, so the receiver works with "0", "1" and
            // so on, not with item text.
            middleModeControl.update(c.SelectedIndex.ToString());
        }

        protected override void
        Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Main
            // 
            this.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.ClientSize = new System.Drawing.Size(616, 636);
            this.Name = "Main";
            this.ResumeLayout(false);

        }
    }
}
