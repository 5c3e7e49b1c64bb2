/*
 * Keeps the calculator's text state and applies each incoming message to it. update sends numbers,
 * operators and "=" to launchCalculation and everything else to launchControl. The expression
 * being typed lives in calculationResult, and "=" turns it into a result through the shared
 * Computation instance. After "=", totalResult holds the full equation, and results gathers each
 * equation in TeX form, newest first. Controls such as back, clear, sign change and parentheses
 * edit calculationResult in place. When the output option is speech, totalResult and results are
 * left as they were.
 */
using System;
using System.Text.RegularExpressions;
using System.Linq;

namespace Calculator
{
    public class TopLevelAbstraction
    {
        /// <summary>
        /// The expression or result now on display, with tokens separated by single spaces.
        /// </summary>
        private String calculationResult;
        private String message;
        /// <summary>
        /// The equation shown after "=", such as "2 + 3 = 5". It is emptied whenever more input
        /// arrives.
        /// </summary>
        private String totalResult;
        /// <summary>
        /// The TeX history, one line per equation, with the newest line first.
        /// </summary>
        private String results;
        private Computation C = new Computation();

        public TopLevelAbstraction()
        {
            calculationResult = "";
            totalResult = "";
            results = "";
            message = "";
        }

        public String getData()
        {
            return calculationResult;
        }

        public String getTotalResult()
        {
            return totalResult;
        }

        public String getResults()
        {
            return results;
        }

        public void update(String message, String option)
        {
            // Only whole numbers that fit Int64 go to the calculation path. Any other text,
            // including "", is treated as a control.
            if (C.knowsOperator(message) || Int64.TryParse(message, out _) || message == "=")
            {
                launchCalculation(message, option);
            }
            else
            {
                launchControl(message, option);
            }
        }


        // this is where calculation occurs. 
        public void launchCalculation(String message, String option)
        {
            this.message = message;
            String infix, postfix;
            String trimCalc = calculationResult.Trim();
            // The last non-space character decides whether a new token starts a new word or joins
            // the current number. A blank is used when nothing is shown yet.
            char lastChar = trimCalc.Length > 0 ? trimCalc[trimCalc.Length - 1] : ' ';
            if (!(Int64.TryParse(message, out _))) { calculationResult += " "; }

            if (message != "=")
            {
                // Digits typed after a digit join the same number, and anything else is spaced
                // off. For example, "1", "2", "+", "3" builds "12 + 3".
                if (!Char.IsDigit(lastChar)) { calculationResult = calculationResult.Trim(); calculationResult += " "; }
                // A lone "0" on display is replaced rather than extended, so "0" followed by "7"
                // shows "7" and not "07".
                if (lastChar == '0' && Char.IsDigit(message[0]) && calculationResult.Trim().Length == 1)
                    calculationResult = message;
                else
                    calculationResult += message;
                totalResult = "";

            }
            else
            {
                // At "=" the display already ends in the space added above. infixToPostfix skips
                // the resulting empty token.
                infix = calculationResult;

                totalResult = infix;

                // A display that is not a bare integer is evaluated as typed. A decimal such as
                // "2.5" also goes this way and evaluates to itself.
                if (!Int64.TryParse(infix, out _))
                {
                    postfix = C.infixToPostfix(infix);
                    calculationResult = C.evaluatePostfix(postfix);

                    //we only want to change the result if the output is NOT speech:
                    if (option != "SPEECH Output")
                    {
                        totalResult += "= " + calculationResult;
                        results = convertToTEX(totalResult) + "\n" + results;
                    }
                }

                else
                {
                    try
                    {
                        infix = infix.Trim();
                        // A bare integer means "=" was pressed again, so the last operator and
                        // operand are reapplied. For example, "5" with "+ 3" remembered becomes "5
                        // + 3", which is 8. If nothing is remembered yet, the null concatenates as
                        // empty and the number stays as it is.
                        infix += " " + C.getLastExecution();
                        postfix = C.infixToPostfix(infix);
                        calculationResult = C.evaluatePostfix(postfix);

                        // same condition as before (if output is NOT speech)
                        if (option != "SPEECH Output")
                        {
                            totalResult = calculationResult;
                            results = convertToTEX(totalResult) + "\n" + results;
                        }
                    }
                    catch (Exception)
                    {
                        // If evaluation throws, the text that was being evaluated stays on the
                        // display.
                        calculationResult = infix;
                    }
                }
            }
        }

        /// <summary>
        /// Wraps an equation in $$ for TeX display and puts each token that follows "^" in braces.
        /// For example, "2 ^ 3 = 8" becomes "$$ 2 ^{ 3 } = 8 $$".
        /// </summary>
        private String convertToTEX(String result)
        {
            var ret = "$$";
            String[] split = result.Split(new char[] { ' ' });
            var previous = "";
            foreach (String s in split)
            {
                if (previous == "^")
                {
                    ret = ret + "{ " + s + " }";
                }
                else
                {
                    ret = ret + " " + s;
                }
                previous = s;
            }
            ret += " $$";
            // Sign changes written as "-1 * (" by the sign toggle are shown as "-(".
            ret = ret.Replace("-1 * (", "-(");
            return ret;
        }

        public void launchControl(String operation, String option)
        {
            int openCount, closeCount;
            char lastchar;
            String tempResult;

            // The "back" command arrives as an empty string. It removes the last character, and an
            // emptied display falls back to "0".
            if (operation == "")
            {
                tempResult = calculationResult.Trim();
                if (tempResult.Length > 0)
                {
                    calculationResult = tempResult.Substring(0, tempResult.Length - 1).Trim();
                    if (calculationResult.Length == 0) { calculationResult = "0"; }
                }
            }
            else if (operation == "Clear")
            {
                calculationResult = "0";

            }
            else if (operation == "+/-")
            {
                // The sign toggle works on the last number when the display ends in a digit.
                // Otherwise it works on the last open group.
                tempResult = calculationResult.Trim();
                lastchar = tempResult.Length > 0 ? tempResult[tempResult.Length - 1] : ' ';
                if (Char.IsDigit(lastchar))
                {

                    var sb = new System.Text.StringBuilder(tempResult);

                    var lastIndOfSpace = tempResult.LastIndexOf(' ');
                    var firstOfLastNumber = tempResult.Substring(lastIndOfSpace + 1, 1);

                    // When there is an earlier token, the space in front of the last number gains
                    // or loses a "-". For example, "12 + 3" becomes "12 + -3", and applying it
                    // again restores "12 + 3".
                    if (lastIndOfSpace > 0)
                    {
                        if (firstOfLastNumber != "-")
                        {
                            sb.Remove(lastIndOfSpace, 1);
                            sb.Insert(lastIndOfSpace, " -");
                        }
                        else if (firstOfLastNumber == "-")
                        {
                            sb.Remove(lastIndOfSpace + 1, 1);
                        }

                        tempResult = sb.ToString();
                    }
                    else
                    {
                        // With a single number, the first character is used as a one-match
                        // pattern. "42" becomes "-42", and "-42" loses its leading "-".
                        string s = tempResult[0].ToString();
                        var firstCharPattern = new Regex(s);
                        if (firstOfLastNumber != "-")
                            tempResult = firstCharPattern.Replace(tempResult, "-" + s, 1);
                        else
                            tempResult = firstCharPattern.Replace(tempResult, "", 1);
                    }

                    calculationResult = tempResult;
                }
                else if (tempResult.Contains("("))
                {
                    var lastIndOfParen = tempResult.LastIndexOf("(");
                    // A group that is already negated, seen as "-1 * " directly before the last
                    // "(", is restored by removing that prefix. Any other last "(" is replaced by
                    // "-1 * (". For example, "-1 * (" becomes "(".
                    if (lastIndOfParen >= 5)
                    {
                        if (tempResult.Substring((lastIndOfParen - 5), 5) == "-1 * ")
                        {
                            tempResult = tempResult.Remove(lastIndOfParen - 5, 5);
                            calculationResult = tempResult;
                        }
                        else
                        {
                            tempResult = tempResult.Remove(lastIndOfParen, 1).Insert(lastIndOfParen, "-1 * (");
                            calculationResult = tempResult;
                        }
                    }
                    else
                    {
                        tempResult = tempResult.Remove(lastIndOfParen, 1).Insert(lastIndOfParen, "-1 * (");
                        calculationResult = tempResult;
                    }
                }
            }
            else if (operation == "( )")
            {
                // Decides between "(", ")" and "* (" from the last character and the bracket
                // counts. The counts are taken before spaces are stripped for the length test
                // below.
                tempResult = calculationResult.Trim();
                lastchar = tempResult.Length > 0 ? tempResult[tempResult.Length - 1] : ' ';
                openCount = tempResult.Count(c => c == '(');
                closeCount = tempResult.Count(c => c == ')');
                tempResult = Regex.Replace(tempResult, @"\s+", "");
                if (lastchar != ' ') { calculationResult += " "; }
                //if the instruction was parenthesized by itself. 
                if (lastchar == '0' && calculationResult.Trim().Length == 1)
                {
                    // A display that holds only the starting "0" is cleared, so the first bracket
                    // replaces it.
                    calculationResult = "";
                    tempResult = "";
                }

                // openCount equals the length of the whitespace-stripped text only when that text
                // is empty or made only of "(". In that case another "(" is opened.
                if (openCount == tempResult.Length)
                { //we have no parens
                    calculationResult += "(";
                }

                else if ((lastchar == ')' && openCount == closeCount) || ((Char.IsDigit(lastchar)) && openCount == closeCount))
                { // parentheses are balanced and the last char closes a group or is a digit
                    // For example, "2" becomes "2 * (". Later, with "2 * ( 3" displayed, the next
                    // press closes the group.
                    calculationResult += "* (";
                }

                else if (lastchar == '(') //last char was open paren
                {
                    calculationResult += "(";
                }

                else if (openCount > closeCount) //there is an unclosed "(", so close it.
                {
                    calculationResult += ")";
                }

                else //everything else is false, we have a open instruction for a ")" we have not seen yet. 
                {
                    calculationResult += "(";
                }
            }

            // Any control edit hides the previous equation, unless the output is speech.
            if (option != "SPEECH Output")
            {
                totalResult = "";
            }
        }

    }
}
