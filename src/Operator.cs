/*
 * Describes one calculator operator: its symbol, its precedence, its associativity string, a
 * display name, and a delegate that joins two expression trees. Computation reads precedence and
 * associativity while converting to postfix, and calls execute while building the tree.
 */
using System;
using System.Linq.Expressions;

namespace Calculator
{
    public class Operator
    {
        private string symbol;
        private int precedence;
        private string associativity;
        private string userFriendlyStr;
        /// <summary>
        /// Builds the tree node for the operator, for example Expression.Add. The parenthesis
        /// entries are constructed with null here.
        /// </summary>
        private readonly Func<Expression, Expression, Expression> expression;

        public Operator(string symbol,
        int precedence,
        string associativity,
        Func<Expression, Expression, Expression> expression,
        string userFriendlyStr)
        {
            this.symbol = symbol;
            this.precedence = precedence;
            this.associativity = associativity;
            this.expression = expression;
            this.userFriendlyStr = userFriendlyStr;
        }

        public string getSymbol()
        {
            return symbol;
        }

        public string getUserFriendlyStr()
        {
            return userFriendlyStr;
        }

        public int getPrecedence()
        {
            return precedence;
        }

        public string getAssociativity()
        {
            return associativity;
        }

        //Special case for .Sub. If both right and left are equal, 
        //Returns zero.
        public Expression execute(Expression L, Expression R)
        {
            // Both sides are compared by their printed form, so two constant 4 operands give 0.0
            // directly. Two different trees that print alike would also give 0.
            if (symbol == "-")
            {
                if (L.ToString() == R.ToString())
                    return Expression.Constant(0.0);
            }
            // For any other case, the stored delegate builds the node, such as Add(L, R) for +.
            return expression.Invoke(L, R);
        }


    }
}
