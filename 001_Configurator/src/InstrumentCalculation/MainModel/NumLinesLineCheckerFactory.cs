namespace InstrumentCalculation.MainModel
{
    /// <summary>
    /// Checks that a line lies within the first maxLines lines.
    /// </summary>
    class NumLinesLineCheckerFactory : ILineCheckerFactory
    {
        private readonly int maxLines;

        public NumLinesLineCheckerFactory(int maxLines)
        {
            this.maxLines = maxLines;
        }

        public ILineChecker CreateLineChecker(string[] lines, int index)
        {
            return new NumLinesLineChecker(index, maxLines);
        }
    }
}
