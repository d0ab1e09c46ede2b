/*
 * Flags a line whose zero-based index is maxLines or more; maxLines 10 accepts indices 0 to 9 and
 * flags index 10. The error index is always 0, and no completion text is offered.
 */
namespace InstrumentCalculation.MainModel
{
    class NumLinesLineChecker: ILineChecker
    {
        private readonly int maxLines;
        private readonly int index;

        public NumLinesLineChecker(int index, int maxLines)
        {
            this.index = index;
            this.maxLines = maxLines;
        }
        
        public bool ContainsError()
        {
            return index >= maxLines;
        }

        public int ErrorIndex()
        {
            return 0;
        }

        public string GetToolTip()
        {
            return "Cannot have more than " + maxLines + " lines of code";
        }

        public string[] GetAllowedText()
        {
            return new string[0];
        }
    }
}
