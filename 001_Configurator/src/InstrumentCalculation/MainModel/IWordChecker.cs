using System.Collections.Generic;

namespace InstrumentCalculation.MainModel
{
    /// <summary>
    /// Checks one word of a line; SetWord comes first.
    /// </summary>
    public interface IWordChecker
    {
        void SetWord(IStringHelper word);
        bool Matches();
        int ErrorIndex();
        string ToolTipForErrorAfter();
        bool HasPartialError();
        string GetPartialError();
        IEnumerable<string> GetAllowedText();
    }
}
