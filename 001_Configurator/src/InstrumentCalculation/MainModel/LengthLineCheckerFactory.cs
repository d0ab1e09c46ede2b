namespace InstrumentCalculation.MainModel
{
    /// <summary>
    /// Checks that a line has at most maxLength characters.
    /// </summary>
    class LengthLineCheckerFactory : ILineCheckerFactory
    {
        private readonly int maxLength;

        public LengthLineCheckerFactory(int maxLength)
        {
            this.maxLength = maxLength;
        }

        public ILineChecker CreateLineChecker(string[] lines, int index)
        {
            return new LengthLineChecker(lines[index], maxLength);
        }
    }
}
