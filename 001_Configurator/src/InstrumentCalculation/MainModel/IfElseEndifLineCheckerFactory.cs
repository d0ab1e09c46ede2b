namespace InstrumentCalculation.MainModel
{
    /// <summary>
    /// Checks that an IF, ELSE or ENDIF line has its partners among all the lines.
    /// </summary>
    class IfElseEndifLineCheckerFactory : ILineCheckerFactory
    {
        public ILineChecker CreateLineChecker(string[] lines, int index)
        {
            return new IfElseEndifLineChecker(lines, index);
        }
    }
}
