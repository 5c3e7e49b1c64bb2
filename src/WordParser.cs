using System;
using System.Collections.Generic;

namespace Calculator
{
    /// <summary>
    /// Turns spoken words into what the calculator takes: number words into the digits of the whole
    /// number ("one hundred twenty three" gives "123"), and the spoken names of Computation's
    /// operators into their symbols. Any other text comes back as it is.
    /// </summary>
    public class WordParser
    {
        private static readonly Dictionary<String, long> units = new Dictionary<String, long>
        {
            {"zero", 0}, {"one", 1}, {"two", 2}, {"three", 3}, {"four", 4}, {"five", 5}, {"six", 6},
            {"seven", 7}, {"eight", 8}, {"nine", 9}, {"ten", 10}, {"eleven", 11}, {"twelve", 12},
            {"thirteen", 13}, {"fourteen", 14}, {"fifteen", 15}, {"sixteen", 16}, {"seventeen", 17},
            {"eighteen", 18}, {"nineteen", 19}, {"twenty", 20}, {"thirty", 30}, {"forty", 40},
            {"fifty", 50}, {"sixty", 60}, {"seventy", 70}, {"eighty", 80}, {"ninety", 90}
        };

        // "to" stands for "To The", whose "The" Main strips.
        private static readonly Dictionary<String, String> operatorWords = new Dictionary<String, String>
        {
            {"plus", "+"}, {"minus", "-"}, {"times", "*"}, {"to", "^"}
        };

        public String wordToLong(String words)
        {
            long number, total = 0, current = 0;
            var lower = words.Trim().ToLower();
            if (long.TryParse(lower, out number)) return lower;
            if (operatorWords.ContainsKey(lower)) return operatorWords[lower];

            foreach (var word in lower.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (units.ContainsKey(word))
                {
                    current += units[word];
                }
                else if (word == "hundred")
                {
                    current = (current == 0 ? 1 : current) * 100;
                }
                else if (word == "thousand")
                {
                    total += (current == 0 ? 1 : current) * 1000;
                    current = 0;
                }
                else
                {
                    return words;
                }
            }
            return lower == "" ? words : (total + current).ToString();
        }
    }
}
