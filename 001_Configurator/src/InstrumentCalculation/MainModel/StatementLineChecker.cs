/*
 * Checks one line against a list of statement forms, recording whether any form matches and which
 * form is closest. The closest form supplies the error index and, only while the line is in error,
 * the tooltip; completion text is pooled from all forms.
 */
using System.Collections.Generic;

namespace InstrumentCalculation.MainModel
{
    class StatementLineChecker: ILineChecker
    {
        private readonly IStatementChecker closestStatementChecker;
        private readonly bool containsError;
        private readonly List<IStatementChecker> statementCheckers;

        public StatementLineChecker(string line, List<IStatementChecker> statementCheckers)
        {
            this.statementCheckers = statementCheckers;
            containsError = true;
            int closestNumMatch = 0;
            // Defaults to the first form, so a line matching no word of any form still gets its
            // index and tooltip from it; an empty list throws here.
            closestStatementChecker = statementCheckers[0];
            foreach (var statementChecker in statementCheckers)
            {
                statementChecker.SetLine(line);
                if(statementChecker.Matches())
                { 
                    containsError = false;
                    closestStatementChecker = statementChecker;
                    // Setting 100 after a match means a later non-matching form needs more than
                    // 100 matching words to displace it. A later matching form still replaces it,
                    // so the last match wins.
                    closestNumMatch = 100;
                }
                else if(statementChecker.NumWordMatches()>closestNumMatch)
                {
                    closestNumMatch=statementChecker.NumWordMatches();
                    closestStatementChecker=statementChecker;
                }
            }
        }

        public bool ContainsError()
        {
            return containsError;
        }

        public int ErrorIndex()
        {
            if (closestStatementChecker != null)
                return closestStatementChecker.ErrorIndex();
            return -1;
        }

        public string GetToolTip()
        {
            if (closestStatementChecker != null && containsError)
            {
                return closestStatementChecker.GetToolTip();
            }
            return "";
        }

        public string[] GetAllowedText()
        {
            List<string> allowedText = new List<string>();
            foreach (var statementChecker in statementCheckers)
            {
                allowedText.AddRange(statementChecker.GetAllowedText());
            }
            return allowedText.ToArray();
        }
    }
}
