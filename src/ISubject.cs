/*
 * Lets a component push a result string to whoever handles it.
 */
namespace Calculator
{
    public interface ISubject
    {
        void Notify(string result);
    }

}
