using System.Collections.Generic;

namespace InstrumentCalculation.MainModel
{
    /// <summary>
    /// One allowed line shape: the words of the line, split at spaces, must match the word checkers
    /// one by one and be just as many.
    /// </summary>
    class StatementChecker : IStatementChecker
    {
        private readonly IStringHelperFactory stringHelperFactory;
        private readonly List<IWordChecker> wordCheckers;
        private readonly string toolTip;
        private IStringHelper theLine;
        private List<IStringHelper> words;
        private int numWordMatches;
        private int errorIndex;
        private string errorToolTip;

        public StatementChecker(IStringHelperFactory stringHelperFactory, List<IWordChecker> wordCheckers, string toolTip)
        {
            this.stringHelperFactory = stringHelperFactory;
            this.wordCheckers = wordCheckers;
            this.toolTip = toolTip;
        }

        /// <summary>
        /// The checkers are shared by all lines, so the error and tooltip are worked out here, while
        /// they still hold this line's words.
        /// </summary>
        public void SetLine(string line)
        {
            theLine = stringHelperFactory.CreateStringHelper(line);
            words = theLine.Split();
            // Counts the leading words that match, up to the first that does not.
            numWordMatches = 0;
            while (numWordMatches < words.Count && numWordMatches < wordCheckers.Count)
            {
                wordCheckers[numWordMatches].SetWord(words[numWordMatches]);
                if (!wordCheckers[numWordMatches].Matches())
                    break;
                numWordMatches++;
            }

            // The error is at the first word that does not match; when a word is missing it is at the
            // last word, whose checker tells what must follow it.
            errorIndex = theLine.GetErrorIndex(numWordMatches);
            errorToolTip = toolTip;
            if (numWordMatches < words.Count && numWordMatches < wordCheckers.Count)
            {
                IWordChecker failed = wordCheckers[numWordMatches];
                errorIndex += failed.ErrorIndex();
                if (failed.HasPartialError())
                    errorToolTip = failed.GetPartialError();
                else if (numWordMatches > 0)
                    errorToolTip = wordCheckers[numWordMatches - 1].ToolTipForErrorAfter();
            }
            else if (numWordMatches > 0)
            {
                errorToolTip = wordCheckers[numWordMatches - 1].ToolTipForErrorAfter();
            }
        }

        public bool Matches()
        {
            return numWordMatches == wordCheckers.Count && words.Count == wordCheckers.Count;
        }

        public int NumWordMatches()
        {
            return numWordMatches;
        }

        public int ErrorIndex()
        {
            return errorIndex;
        }

        public string GetToolTip()
        {
            return errorToolTip;
        }

        /// <summary>
        /// Only the last word is still being typed; the words before it must match. A finished last
        /// word may be followed by a space and the next word, offered with a leading space.
        /// </summary>
        public IEnumerable<string> GetAllowedText()
        {
            List<string> allowed = new List<string>();
            int last = words.Count - 1;
            if (last >= wordCheckers.Count || numWordMatches < last)
                return allowed;

            wordCheckers[last].SetWord(words[last]);
            allowed.AddRange(wordCheckers[last].GetAllowedText());
            if (wordCheckers[last].Matches() && last + 1 < wordCheckers.Count)
            {
                allowed.Add(" ");
                wordCheckers[last + 1].SetWord(theLine.GetNewWord(""));
                foreach (string text in wordCheckers[last + 1].GetAllowedText())
                    allowed.Add(" " + text);
            }
            return allowed;
        }
    }
}
