using System.Collections.Generic;

namespace InstrumentCalculation.MainModel.WordCheckers
{
    /// <summary>
    /// Matches a word in parentheses whose inner words, split at spaces, match the word checkers one
    /// by one, e.g. "(V1 + 2)". A word that opens a parenthesis but does not match has a partial
    /// error at the inner word that goes wrong.
    /// </summary>
    public class ParenthesesVarWordChecker : IWordChecker
    {
        private readonly List<IWordChecker> wordCheckers;
        private readonly string toolTip;
        private IStringHelper theWord;
        private List<IStringHelper> innerWords = new List<IStringHelper>();
        private int numWordMatches;
        private bool matches;
        private int errorIndex;
        private string partialError;

        public ParenthesesVarWordChecker(List<IWordChecker> wordCheckers, string toolTip)
        {
            this.wordCheckers = wordCheckers;
            this.toolTip = toolTip;
        }

        public void SetWord(IStringHelper word)
        {
            theWord = word;
            matches = false;
            numWordMatches = 0;
            errorIndex = 0;
            partialError = toolTip;
            innerWords.Clear();
            // Only a word that opens a parenthesis is looked into.
            if (!word.StartsWith("("))
                return;

            IStringHelper inner = word.GetWithoutSurroundingParentheses();
            innerWords = inner.Split();
            while (numWordMatches < innerWords.Count && numWordMatches < wordCheckers.Count)
            {
                wordCheckers[numWordMatches].SetWord(innerWords[numWordMatches]);
                if (!wordCheckers[numWordMatches].Matches())
                    break;
                numWordMatches++;
            }
            matches = word.SurroundedByParentheses() && numWordMatches == wordCheckers.Count &&
                innerWords.Count == wordCheckers.Count;

            // Positions inside count the opening parenthesis.
            errorIndex = 1 + inner.GetErrorIndex(numWordMatches);
            if (numWordMatches < innerWords.Count && numWordMatches < wordCheckers.Count)
            {
                errorIndex += wordCheckers[numWordMatches].ErrorIndex();
                if (wordCheckers[numWordMatches].HasPartialError())
                    partialError = wordCheckers[numWordMatches].GetPartialError();
            }
            else if (numWordMatches > 0 && numWordMatches < wordCheckers.Count)
            {
                partialError = wordCheckers[numWordMatches - 1].ToolTipForErrorAfter();
            }
        }

        public bool Matches()
        {
            return matches;
        }

        public int ErrorIndex()
        {
            return errorIndex;
        }

        public string ToolTipForErrorAfter()
        {
            return toolTip;
        }

        public bool HasPartialError()
        {
            return theWord.StartsWith("(") && !matches;
        }

        public string GetPartialError()
        {
            return partialError;
        }

        /// <summary>
        /// An empty word may open a parenthesis. Inside, the last inner word is still being typed; once
        /// it matches, the next inner word follows after a space, or ")" after the last one.
        /// </summary>
        public IEnumerable<string> GetAllowedText()
        {
            List<string> allowed = new List<string>();
            if (theWord.EqualsString(""))
                allowed.Add("(");
            int last = innerWords.Count - 1;
            if (matches || last < 0 || last >= wordCheckers.Count || numWordMatches < last)
                return allowed;

            wordCheckers[last].SetWord(innerWords[last]);
            allowed.AddRange(wordCheckers[last].GetAllowedText());
            if (wordCheckers[last].Matches())
            {
                if (last + 1 == wordCheckers.Count)
                {
                    allowed.Add(")");
                }
                else
                {
                    allowed.Add(" ");
                    wordCheckers[last + 1].SetWord(theWord.GetNewWord(""));
                    foreach (string text in wordCheckers[last + 1].GetAllowedText())
                        allowed.Add(" " + text);
                }
            }
            return allowed;
        }
    }
}
