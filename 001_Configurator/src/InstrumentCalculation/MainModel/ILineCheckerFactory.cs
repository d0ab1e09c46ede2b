namespace InstrumentCalculation.MainModel
{
    /// <summary>
    /// Makes the checker of line index among all the lines.
    /// </summary>
    public interface ILineCheckerFactory
    {
        ILineChecker CreateLineChecker(string[] lines, int index);
    }
}
