using System;

namespace Calculator
{
    /// <summary>
    /// Operator buttons are labelled with the symbol that Computation knows, so that symbol is the
    /// token.
    /// </summary>
    public class BottomOpAgentAbstraction
    {
        public String update(String operation)
        {
            return operation;
        }
    }
}
