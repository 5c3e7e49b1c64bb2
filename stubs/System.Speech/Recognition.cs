// Stand-in for Windows' speech recognizer (System.Speech.Recognition), which these machines and Mono
// lack. Its default audio device is standard input: each line read is one recognized phrase.
using System.IO;
using System.Threading;

namespace System.Speech.Recognition
{
    public enum RecognizeMode
    {
        Multiple = 1
    }

    public class Grammar
    {
    }

    public class DictationGrammar : Grammar
    {
    }

    public class RecognitionResult
    {
        public RecognitionResult(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }

    public class SpeechRecognizedEventArgs : EventArgs
    {
        public SpeechRecognizedEventArgs(RecognitionResult result)
        {
            Result = result;
        }

        public RecognitionResult Result { get; }
    }

    public class SpeechRecognitionEngine
    {
        private TextReader input;
        private Thread reader;
        private SynchronizationContext context;
        private volatile bool recognizing;

        public event EventHandler<SpeechRecognizedEventArgs> SpeechRecognized;

        public void SetInputToDefaultAudioDevice()
        {
            input = Console.In;
        }

        // Any grammar is dictation here: every line is taken as it is.
        public void LoadGrammar(Grammar grammar)
        {
        }

        /// <summary>
        /// Raises SpeechRecognized for each line, on the synchronization context that called this.
        /// One background thread reads the input; lines read while stopped are dropped.
        /// </summary>
        public void RecognizeAsync(RecognizeMode mode)
        {
            context = SynchronizationContext.Current ?? new SynchronizationContext();
            recognizing = true;
            if (reader != null) return;
            reader = new Thread(() =>
            {
                string line;
                while ((line = input.ReadLine()) != null)
                {
                    var phrase = new SpeechRecognizedEventArgs(new RecognitionResult(line));
                    if (recognizing)
                        context.Post(_ => { if (recognizing) SpeechRecognized?.Invoke(this, phrase); }, null);
                }
            });
            reader.IsBackground = true;
            reader.Start();
        }

        public void RecognizeAsyncStop()
        {
            recognizing = false;
        }
    }
}
