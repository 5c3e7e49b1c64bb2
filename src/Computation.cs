/*
 * Turns a space-separated infix expression into postfix with a shunting-yard pass, then evaluates
 * that postfix by building a System.Linq.Expressions tree and compiling it to a double. The
 * operator table is static and shared by every instance. Each call to infixToPostfix also records
 * the last operator and operand of its input, so a caller can repeat that step later. Callers are
 * expected to run infixToPostfix and then evaluatePostfix on its output.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Calculator
{
    public class Computation
    {
        /// <summary>
        /// A higher precedence binds tighter: parentheses 1, + and - 2, * 3, ^ 4. Symbols missing
        /// from this table are ignored by both passes.
        /// </summary>
        private static readonly Dictionary<string, Operator> operators =
           new Dictionary<string, Operator>
           {
                {"(", new Operator("(", 1, "Left", null, "Parenthesis")},
                {")", new Operator(")", 1, "Left", null, "Parenthesis")},
                {"+", new Operator("+", 2, "Left", Expression.Add, "Plus")},
                {"-", new Operator("-", 2, "Left", Expression.Subtract, "Minus")},
                {"*", new Operator("*", 3, "Left", Expression.Multiply, "Times")},
                {"^", new Operator("^", 4, "Reft", Expression.Power, "To The")},
           };

        /// <summary>
        /// Holds the tail of the most recent infix input, such as "+ 3". It stays null until an
        /// input containing an inner space has been converted.
        /// </summary>
        private string lastExecution;

        public Computation()
        {
        }

        public string getLastExecution()
        {
            return lastExecution;
        }

        public bool knowsOperator(string op)
        {
            return operators.ContainsKey(op);
        }

        public string getFriendlyOpName(string op)
        {
            return operators[op].getUserFriendlyStr();
        }

        public String
        infixToPostfix(String expression)
        {
            // The last space is searched in the trimmed text, and the substring is taken from one
            // character before it. For "2 + 3" the last space is at index 3, so Substring(2) keeps
            // "+ 3".
            int lastSpace = expression.Trim().LastIndexOf(' ');
            if (lastSpace > 0)
            {
                lastExecution = expression.Substring(lastSpace - 1).Trim();
            }

            double d;
            Operator o, top;
            Queue<String>
                         output = new Queue<String>();
            Stack<String>
                         stack = new Stack<String>();
            String[] split = expression.Split(new char[] { ' ' }); //split on white space:
            String total = "";

            // A token that is neither a number nor a known operator, including the empty tokens
            // left by doubled spaces, is dropped without output.
            foreach (string s in split)
            {
                if (double.TryParse(s, out d))
                {
                    output.Enqueue(s);
                    total += s + " ";
                }
                else if (operators.ContainsKey(s)) //is in operator dictionary                    
                {
                    o = operators[s];

                    if (o.getSymbol() == "(")
                    {
                        stack.Push(o.getSymbol());
                    }
                    else if (o.getSymbol() == ")")
                    {
                        // Operators are popped to the output until the matching "(" is on top.
                        // That "(" is then discarded, so no parentheses reach the postfix text.
                        top = stack.Count > 0 ? operators[stack.Peek()] : null;
                        while (top != null)
                        {
                            if (top.getSymbol() != "(")
                            {
                                string x = stack.Pop();
                                output.Enqueue(x);
                                total += x + " ";
                            }
                            else
                            {
                                break;
                            }

                            top = stack.Count > 0 ? operators[stack.Peek()] : null;
                        }
                        if (top.getSymbol() == "(")
                        {
                            stack.Pop();
                        }
                        else
                        {
                            Console.WriteLine("ERROR!!!");
                        }
                    }
                    else
                    {
                        // An incoming operator first pops every stacked operator that should be
                        // applied before it, then is pushed itself. Because "(" has the lowest
                        // precedence, popping stops at an open group.
                        top = stack.Count > 0 ? operators[stack.Peek()] : null;
                        while (top != null)
                        {
                            // The associativity strings are compared exactly. ^ is stored with
                            // neither "Left" nor "Right", so an incoming ^ pops nothing. For
                            // example, "2 + 3 * 4" keeps * above + and yields "2 3 4 * +".
                            if ((o.getPrecedence() <= top.getPrecedence() && o.getAssociativity() == "Left") ||
                                (o.getPrecedence() == top.getPrecedence() && o.getAssociativity() == "Right"))
                            {
                                string x = stack.Pop();
                                output.Enqueue(x);
                                total += x + " ";
                            }
                            else
                            {
                                break;
                            }

                            top = stack.Count > 0 ? operators[stack.Peek()] : null;
                        }

                        stack.Push(o.getSymbol());
                    }
                }
            }

            // A "(" still on the stack here had no closing ")". It is reported to the console and
            // left out of the output.
            while (stack.Count > 0) // Add all remaining operators onto the output.
            {
                string p = stack.Pop();
                if (p == "(" || p == ")")
                {
                    Console.WriteLine("ERROR!!!");
                }
                else
                {
                    output.Enqueue(p);
                    total += p + " ";
                }
            }
            return total.Trim();
        }

        /// <summary>
        /// Evaluates the postfix text with a stack of expression trees. It returns the result as a
        /// string, or "Invalid Input" when the operands run out. For example, "2 3 + 4 *" builds
        /// Multiply(Add(2, 3), 4) and returns "20".
        /// </summary>
        public String
        evaluatePostfix(String postfix)
        {
            Operator o;
            Expression rightOperand, leftOperand, resultTree;
            double d;
            double exponent;
            double powerBase;
            Stack<Expression> expressStack = new Stack<Expression>();
            String[] split = postfix.Split(new char[] { ' ' });
            foreach (string s in split)
            {
                if (double.TryParse(s, out d))
                {
                    expressStack.Push(Expression.Constant(d));
                }
                else if (operators.ContainsKey(s))
                {
                    try
                    {
                        o = operators[s];
                        // The right operand is popped first because it was pushed last. Popping an
                        // empty stack throws, and the catch below turns that into "Invalid Input".
                        rightOperand = expressStack.Pop();
                        leftOperand = expressStack.Pop();

                        //Special case for Exponentials: Math.Pow of both operands' values.
                        if (o.getSymbol() == "^")
                        {
                            // ^ is computed straight away with Math.Pow, from the value of each
                            // operand, which may be a constant or a group's tree.
                            exponent = Expression.Lambda<Func<double>>(rightOperand).Compile()();
                            // Both operands are compiled and run here, so the power is pushed back
                            // as a single constant instead of a tree node.
                            powerBase = Expression.Lambda<Func<double>>(leftOperand).Compile()();
                            expressStack.Push(Expression.
                            Constant(Math.Pow(powerBase, exponent)));
                        }
                        else
                            expressStack.Push(o.execute(leftOperand, rightOperand));
                    }
                    catch (Exception)
                    {
                        return "Invalid Input";
                    }
                }
            }

            // An input with no number, such as an empty string, leaves the stack empty, so this
            // pop throws. If extra operands are left over, only the topmost one is used.
            try
            {
                resultTree = expressStack.Pop();
            }
            catch (Exception)
            {
                return "Invalid Input";
            }
            // The finished tree is wrapped in a parameterless lambda, compiled and invoked, and
            // the double is formatted with ToString.
            return Expression.Lambda<Func<double>>(resultTree).Compile()().ToString();
        }
    }
}
