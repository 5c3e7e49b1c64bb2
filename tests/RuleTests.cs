/*
 * Checks Computation, TopLevelAbstraction and WordParser directly, with no form.
 */
using Calculator;
using Xunit;

namespace Calculator.Tests
{
    /// <summary>
    /// The rules the jobs rest on: Computation's evaluation, TopLevelAbstraction's control
    /// branches, and WordParser's words.
    /// </summary>
    public class RuleTests
    {
        [Theory]
        [InlineData("2 - 3 + 1", "0")]
        [InlineData("3 ^ ( 1 + 1 )", "9")]
        [InlineData("2 +", "Invalid Input")]
        public void Computation_Evaluates(string infix, string result)
        {
            var c = new Computation();
            // Tokens are separated by spaces, and an incomplete expression gives "Invalid Input"
            // as its result.
            Assert.Equal(result, c.evaluatePostfix(c.infixToPostfix(infix)));
        }

        [Theory]
        [InlineData("5 +/-", "-5")]
        [InlineData("5 +/- +/-", "5")]
        [InlineData("2 + 3 +/- +/-", "2 + 3")]
        [InlineData("( ) 1 + 2 ( ) +/-", "-1 * ( 1 + 2 )")]
        [InlineData("2 * ( ) 1 + 2 ( ) +/- +/-", "2 * ( 1 + 2 )")]
        [InlineData("2 ( )", "2 * (")]
        [InlineData("( ) ( )", "( (")]
        public void TopLevelAbstraction_ControlBranches(string tokens, string data)
        {
            var a = new TopLevelAbstraction();
            // A leading "0" token copies the display's starting value; the expected data shows the
            // next token replaces it.
            a.update("0", "TEX Output");
            // "( )" holds a space, so it is joined before the split and restored for each token.
            // For example, "2 ( )" gives "2 * (".
            foreach (var token in tokens.Replace("( )", "()").Split(' '))
                a.update(token == "()" ? "( )" : token, "TEX Output");
            Assert.Equal(data, a.getData());
        }

        [Theory]
        [InlineData("five", "5")]
        [InlineData("twenty five", "25")]
        [InlineData("one hundred twenty three", "123")]
        [InlineData("three thousand four hundred", "3400")]
        [InlineData("hundred", "100")]
        [InlineData("42", "42")]
        [InlineData("Plus", "+")]
        [InlineData("to", "^")]
        [InlineData("twenty five plus three", "twenty five plus three")]
        [InlineData("", "")]
        public void WordParser_Words(string words, string result)
        {
            // "hundred" alone gives 100 because a zero current counts as 1, and a mix of numbers
            // and operators comes back unchanged.
            Assert.Equal(result, new WordParser().wordToLong(words));
        }
    }
}
