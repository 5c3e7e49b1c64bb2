/*
 * Drives a Main form through the same handlers its buttons, output selector, key presses and
 * recognizer call, then checks the display and TeX box, which are found by control name. Spoken
 * output is caught by redirecting Console.Out, because the synthesizer writes each spoken text as
 * one line. xUnit makes a new JobTests, and so a new Main, for each test.
 */
using System;
using System.IO;
using System.Linq;
using System.Speech.Recognition;
using System.Windows.Forms;
using Calculator;
using Xunit;

// One WinForms UI at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Calculator.Tests
{
    /// <summary>
    /// The jobs, through Main's handlers as its buttons, selector, keys and recognizer call them.
    /// </summary>
    public class JobTests
    {
        private readonly Main main = new Main();

        private string Display => main.Controls["display"].Text.Trim();

        /// <summary>
        /// Splitting on both '\r' and '\n' and dropping empty entries means line endings don't
        /// matter, and an empty box gives an empty array.
        /// </summary>
        private string[] TexLines => main.Controls["texBox"].Text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

        // Keys as the buttons are labelled, "()" standing for the "( )" button.
        private void Press(string keys)
        {
            // Keys are separated by single spaces, so the "( )" button is written "()".
            foreach (var key in keys.Split(' '))
            {
                // The button is never put on the form; it only carries the label, passed as the
                // sender.
                var button = new Button { Text = key == "()" ? "( )" : key };
                // Contains checks the whole key as a substring of "+-*^", so "+/-" and "=" don't
                // match and go to control_btn.
                if (char.IsDigit(key[0])) main.number_click(button, EventArgs.Empty);
                else if ("+-*^".Contains(key)) main.operation_btn_click(button, EventArgs.Empty);
                else main.control_btn(button, EventArgs.Empty);
            }
        }

        private void Say(string phrase)
        {
            // Calls the handler directly with a made-up result, as the recognizer's
            // SpeechRecognized event would.
            main.respondToSpeech(main, new SpeechRecognizedEventArgs(new RecognitionResult(phrase)));
        }

        private string Spoken(Action act)
        {
            var saved = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            // The finally restores the real output even if the action throws.
            try { act(); } finally { Console.SetOut(saved); }
            // Carriage returns and trailing newlines are removed, so three spoken texts compare as
            // "a\nb\nc" and silence compares as "".
            return output.ToString().Replace("\r", "").TrimEnd('\n');
        }

        private void SelectOutput(int index)
        {
            // Setting SelectedIndex raises SelectedIndexChanged, which is wired to change_output:
            // 0 is speech, 1 TeX, 2 both.
            main.Controls.OfType<ComboBox>().Single().SelectedIndex = index;
        }

        [Fact]
        public void StartShowsZero()
        {
            Assert.Equal("0", Display);
        }

        /// <summary>
        /// Examples: "5 + 3 = =" repeats + 3 on 8 to give 11, and "2 + 3 +/- =" negates only the 3,
        /// giving 2 + -3 = -1.
        /// </summary>
        [Theory]
        [InlineData("5", "5")]
        [InlineData("1 2", "12")]
        [InlineData("2 + 3 * 4 =", "14")]
        [InlineData("2 ^ 3 =", "8")]
        [InlineData("5 + 3 = =", "11")]
        [InlineData("7 Clear", "0")]
        [InlineData("1 2 back", "1")]
        [InlineData("5 back", "0")]
        [InlineData("() 2 + 3 () * 4 =", "20")]
        [InlineData("2 + 3 +/- =", "-1")]
        [InlineData("2 * () 1 + 2 () +/- =", "-6")]
        [InlineData("() 1 + 2 () ^ 2 =", "9")]
        public void KeypadButtons(string keys, string shown)
        {
            Press(keys);
            Assert.Equal(shown, Display);
        }

        [Fact]
        public void TexOutputKeepsHistoryNewestFirstAndSaysNothing()
        {
            SelectOutput(1);
            var spoken = Spoken(() => Press("2 ^ 3 = Clear 5 + 1 ="));
            // The newest entry comes first, Clear doesn't wipe the history, and "^" is written
            // with the exponent in braces.
            Assert.Equal(new[] { "$$ 5 + 1 = 6 $$", "$$ 2 ^{ 3 } = 8 $$" }, TexLines);
            Assert.Equal("", spoken);
        }

        [Fact]
        public void SpeechOutputSaysTokensAndResultOnly()
        {
            var spoken = Spoken(() => Press("2 + 3 ="));
            // Operators are said by their friendly names, and "=" is said as the result.
            Assert.Equal("2\nPlus\n3\n5", spoken);
            Assert.Empty(TexLines);
        }

        [Fact]
        public void BothOutputsSpeakAndWriteTex()
        {
            SelectOutput(2);
            var spoken = Spoken(() => Press("2 ^ 3 ="));
            Assert.Equal("2\nTo The\n3\n8", spoken);
            Assert.Equal(new[] { "$$ 2 ^{ 3 } = 8 $$" }, TexLines);
        }

        [Fact]
        public void MicrophoneSwitchesInputMode()
        {
            Console.SetIn(new StringReader(""));
            main.btn_mic_Click(main, EventArgs.Empty);
            Assert.Equal("Input mode: Speech", main.Controls["texBox"].Text);
            main.btn_mic_Click(main, EventArgs.Empty);
            Assert.Equal("Input mode: KeyboardAndMouse", main.Controls["texBox"].Text);
        }

        [Fact]
        public void KeyboardKeys()
        {
            void Type(string keys)
            {
                foreach (var key in keys) main.listen_for_keys(main, new KeyPressEventArgs(key));
            }

            Type("12+3=");
            Assert.Equal("15", Display);
            // After "=", typing 4 and then a backspace goes back to 15.
            Type("4\b");
            Assert.Equal("15", Display);
            Type("x");
            Assert.Equal("15", Display);
            // Escape has to clear; otherwise the parenthesis would follow 15.
            Type("\u001b(1+2)*2=");
            Assert.Equal("6", Display);
        }

        [Theory]
        [InlineData("twenty five plus three", "28")]
        [InlineData("one hundred twenty three times two", "246")]
        [InlineData("seven minus nine", "-2")]
        [InlineData("parentheses two plus three parentheses times four", "20")]
        [InlineData("two To The three", "8")]
        public void SpokenSums(string phrase, string shown)
        {
            // Each phrase goes in one piece and still has to be worked out as numbers and
            // operators.
            Say(phrase);
            Say("=");
            Assert.Equal(shown, Display);
            Say("clear");
            Assert.Equal("0", Display);
        }

        [Fact]
        public void SpokenExitClosesTheProgram()
        {
            var closedByExit = true;
            // This Windows Forms timer ticks on the UI thread; if "exit" didn't close the form, it
            // closes it after five seconds and marks the test failed.
            var fallback = new Timer { Interval = 5000 };
            fallback.Tick += (s, e) => { closedByExit = false; main.Close(); };
            main.Shown += (s, e) => { fallback.Start(); Say("exit"); };
            // Returns only once the form is closed.
            Application.Run(main);
            fallback.Dispose();
            Assert.True(closedByExit);
        }
    }
}
