/*
 * Accepts a word equal to one of the listed arithmetic, comparison, shift or bitwise operators.
 * SetWord must be called before Matches or GetAllowedText, since both read theWord. It never
 * reports partial errors, its error index is 0, and the tooltip for the word after it is the one
 * given at construction.
 */
using System.Collections.Generic;

namespace InstrumentCalculation.MainModel.WordCheckers
{
    class OperatorChecker: IWordChecker
    {
        private IStringHelper theWord;
        private string toolTip;
        private readonly string[] operators = new []{"+", "-", "*", "/", "%", ">", "<", "=", "==",">=", "<=", "!=", "<<", ">>", "&", "|", "^"};

        public OperatorChecker(string toolTip)
        {
            this.toolTip = toolTip;
        }

        public void SetWord(IStringHelper word)
        {
            theWord = word;
        }

        public bool Matches()
        {
            return theWord.EqualsString(operators);
        }

        public int ErrorIndex()
        {
            return 0;
        }

        public string ToolTipForErrorAfter()
        {
            return toolTip;
        }

        public bool HasPartialError()
        {
            return false;
        }

        public string GetPartialError()
        {
            return "";
        }

        /// <summary>
        /// Operators are offered as completions only while the word is still empty.
        /// </summary>
        public IEnumerable<string> GetAllowedText()
        {
            List<string> allowText = new List<string>();
            if (theWord.EqualsString(""))
            {
                allowText.AddRange(operators);
            }
            return allowText;
        }
    }
}
