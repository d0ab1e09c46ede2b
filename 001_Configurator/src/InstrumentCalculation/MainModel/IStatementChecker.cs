using System.Collections.Generic;

namespace InstrumentCalculation.MainModel
{
    /// <summary>
    /// One allowed line shape; SetLine checks a line against it.
    /// </summary>
    public interface IStatementChecker
    {
        void SetLine(string line);
        bool Matches();
        int NumWordMatches();
        int ErrorIndex();
        string GetToolTip();
        IEnumerable<string> GetAllowedText();
    }
}
