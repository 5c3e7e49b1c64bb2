using System;

namespace Calculator
{
    /// <summary>
    /// Digit buttons are labelled with their digit, which is the token.
    /// </summary>
    public class BottomNumAgentAbstraction
    {
        public String update(String number)
        {
            return number;
        }
    }
}
