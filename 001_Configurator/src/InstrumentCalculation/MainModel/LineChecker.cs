/*
 * Combines the checkers that each factory builds for one line into a single ILineChecker. Checkers
 * keep the factories' order, and the first one reporting an error supplies both the error index
 * and the tooltip, so factory order decides which error wins when several apply.
 */
using System.Collections.Generic;

namespace InstrumentCalculation.MainModel
{
    class LineChecker: ILineChecker
    {
        private readonly List<ILineChecker> lineCheckers;

        public LineChecker(string[] lines, int index, IEnumerable<ILineCheckerFactory> factories)
        {
            lineCheckers=new List<ILineChecker>();
            foreach (var factory in factories)
            {
                lineCheckers.Add(factory.CreateLineChecker(lines,index));
            }
        }

        public bool ContainsError()
        {
            foreach (var checker in lineCheckers)
            {
                if (checker.ContainsError())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns -1 when no checker reports an error. ContainsError is asked again here, so each
        /// checker's answer must stay the same between calls.
        /// </summary>
        public int ErrorIndex()
        {
            foreach (var checker in lineCheckers)
            {
                if (checker.ContainsError())
                {
                    return checker.ErrorIndex();
                }
            }
            return -1;
        }

        public string GetToolTip()
        {
            foreach (var checker in lineCheckers)
            {
                if (checker.ContainsError())
                {
                    return checker.GetToolTip();
                }
            }
            return "";
        }

        /// <summary>
        /// Completion text is merged from every checker, whether or not it reports an error.
        /// </summary>
        public string[] GetAllowedText()
        {
            List<string> allowedText = new List<string>();
            foreach (var lineChecker in lineCheckers)
            {
                allowedText.AddRange(lineChecker.GetAllowedText());
            }
            return allowedText.ToArray();
        }
    }
}
