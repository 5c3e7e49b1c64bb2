/*
 * Receives a result string together with the input or output mode.
 */
namespace Calculator
{
    public interface IObserver
    {
        void update(string result, string mode);
    }

}
