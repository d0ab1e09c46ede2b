namespace InstrumentCalculation.MainModel
{
    /// <summary>
    /// The result of checking one line: whether and where it is wrong, why, and what may be typed next.
    /// </summary>
    public interface ILineChecker
    {
        bool ContainsError();
        int ErrorIndex();
        string GetToolTip();
        string[] GetAllowedText();
    }
}
