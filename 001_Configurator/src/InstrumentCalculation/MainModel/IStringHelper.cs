using System.Collections.Generic;

namespace InstrumentCalculation.MainModel
{
    /// <summary>
    /// A line or a word of a line, with the tests the checkers make on it.
    /// </summary>
    public interface IStringHelper
    {
        List<IStringHelper> Split();
        bool EqualsString(string s);
        bool EqualsString(string[] strings);
        bool StartsWith(string s);
        bool StartsWith(string[] ss);
        bool SurroundedByParentheses();
        IStringHelper GetWithoutSurroundingParentheses();
        IStringHelper GetNewWord(string str);
        IStringHelper Substring(int startIndex);
        IStringHelper RemoveFromBeginning(string prefix);
        bool IsInteger();
        int GetInteger();
        bool IsDouble();
        int GetErrorIndex(int wordIndex);
        int GetLength();
    }
}
