// Stand-in for Windows' speech synthesizer (System.Speech.Synthesis), which these machines and Mono
// lack. What it would say is written to standard output, a line for each text.
namespace System.Speech.Synthesis
{
    public class SpeechSynthesizer
    {
        public void Speak(string textToSpeak)
        {
            Console.WriteLine(textToSpeak);
        }
    }
}
