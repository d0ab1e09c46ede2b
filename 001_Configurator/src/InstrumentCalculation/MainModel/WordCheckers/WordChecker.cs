/*
 * Checks whether the current word equals one fixed keyword and, while the word is still empty,
 * offers that keyword as the only allowed text; it never reports errors or partial errors.
 */
using System.Collections.Generic;

namespace InstrumentCalculation.MainModel.WordCheckers
{
  class WordChecker : IWordChecker
  {
    private IStringHelper theWord;
    private readonly string toolTip;
    private readonly string toCheck;

    public WordChecker(string word, string toolTip)
    {
      toCheck = word;
      this.toolTip = toolTip;
    }

    public void SetWord(IStringHelper word)
    {
      theWord = word;
    }

    /// <summary>
    /// SetWord must be called first; with no word set this dereferences null and throws.
    /// </summary>
    public bool Matches()
    {
      return theWord.EqualsString(toCheck);
    }

    public int ErrorIndex()
    {
      return 0;
    }

    public string ToolTipForErrorAfter()
    {
      return toolTip;
    }

    public bool HasPartialError()
    {
      return false;
    }

    public string GetPartialError()
    {
      return "";
    }

    public IEnumerable<string> GetAllowedText()
    {
      var retVal = new List<string>();
      if (theWord != null && theWord.EqualsString(""))
      {
        retVal.Add(toCheck);
      }
      return retVal;
    }
  }
}
