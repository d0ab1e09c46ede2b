/*
 * Checks one script line for IF/ELSE/ENDIF pairing against the whole array of lines, doing all the
 * work in the constructor so the ILineChecker getters only read results. The line's prefix picks
 * one of three rules: an IF needs enough ENDIFs after it, an ELSE needs an IF at its own nesting
 * level before it, and an ENDIF must not outnumber the IFs up to it. Null lines are skipped by
 * every scan, and any error reports index 0 with a fixed tooltip.
 */
namespace InstrumentCalculation.MainModel
{
    class IfElseEndifLineChecker: ILineChecker
    {
        private string toolTip="";
        private readonly string[] lines;
        private readonly int index;
        private readonly string line;
        private int errorIndex;
        private bool containsError;

        public IfElseEndifLineChecker(string[] lines, int index)
        {
            this.lines = lines;
            this.index = index;
            this.line = lines[index];
            this.containsError = false;
            SetErrors();
        }

        /// <summary>
        /// Prefix checks are case-sensitive and only the first match runs; a line starting with
        /// none of the three keeps containsError false. "ENDIF" does not start with "IF", so the IF
        /// test never catches an ENDIF line.
        /// </summary>
        private void SetErrors()
        {
            if (line.StartsWith("IF"))
            {
                SetErrorsIf();
                return;
            }

            if (line.StartsWith("ELSE"))
            {
                SetErrorsElse();
                return;
            }

            if (line.StartsWith("ENDIF"))
            {
                SetErrorsEndif();
                return;
            }
        }

        private void SetErrorsIf()
        {
            // Counts from the IF line itself forward and stops once the counts balance. Example:
            // IF, IF, ENDIF, ENDIF gives 2 and 2, so no error; with only one ENDIF the scan ends
            // at 2 and 1, which is an error.
            int numIfs = 0;
            int numEndifs = 0;
            for (int i = this.index; i < lines.Length; i++)
            {
                if (numIfs > 0 && numIfs == numEndifs)
                {
                    break;
                }

                if (lines[i] == null)
                    continue;
                if(lines[i].StartsWith("IF"))
                    numIfs++;
                if(lines[i].StartsWith("ENDIF"))
                    numEndifs++;
            }

            if (numIfs != numEndifs)
            {
                errorIndex = 0;
                toolTip = "IF must have corresponding ENDIF";
                containsError = true;
            }


        }

        /// <summary>
        /// Walks backward, skipping complete nested IF/ENDIF blocks, and stops at the first IF or ELSE
        /// on the same level; the ELSE is valid only if that nearest marker is an IF.
        /// </summary>
        private void SetErrorsElse()
        {

            bool foundIf = false;
            bool foundEnd = false;
            // depth counts ENDIFs passed whose IF is not yet reached, and the IF closing that
            // nested block decrements it. Example: for IF, ELSE, ELSE checked at the last line,
            // the middle ELSE is met at depth 0, so foundEnd is set and an error is reported.
            int depth = 0;
            int startIndex = this.index - 1;
            if (index < 0) startIndex = 0;
            for (int i = startIndex; i >= 0; i--)
            {
                if (foundIf || foundEnd)
                {
                    break;
                }
                if (lines[i] == null)
                {
                    continue;
                }
                if (lines[i].StartsWith("IF"))
                {
                    if (depth == 0) foundIf = true; else depth--;
                }
                if (lines[i].StartsWith("ENDIF"))
                {
                    depth++;
                }
                else if (depth == 0 && lines[i].StartsWith("ELSE"))
                {
                    foundEnd = true;
                }
            }

            if (!foundIf)
            {
                errorIndex = 0;
                toolTip = "ELSE must have corresponding IF before it";
                containsError = true;
            }
        }

        private void SetErrorsEndif()
        {
            int numIfs = 0;
            int numEndifs = 0;
            // Counts from the first line through this ENDIF inclusive. Example: IF, ENDIF, ENDIF
            // checked at the last line gives one IF against two ENDIFs, which is an error.
            for (int i = 0; i <= this.index; i++)
            {
                if (lines[i] == null)
                    continue;
                if(lines[i].StartsWith("IF"))
                    numIfs++;
                if(lines[i].StartsWith("ENDIF"))
                    numEndifs++;
            }
            if (numIfs < numEndifs)
            {
                errorIndex = 0;
                toolTip = "ENDIF must have corresponding IF before it";
                containsError = true;
            }
        }

        public bool ContainsError()
        {
            return containsError;
        }

        public int ErrorIndex()
        {
            return errorIndex;
        }

        public string GetToolTip()
        {
            return toolTip;
        }

        public string[] GetAllowedText()
        {
            return new string[0];
        }
    }
}
