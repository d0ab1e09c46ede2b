/*
 * Checks whether a word parses as a double and suggests which characters may be typed next. It
 * never reports a partial error and always gives 0 as the error index.
 */
using System.Collections.Generic;

namespace InstrumentCalculation.MainModel.WordCheckers
{
	public class DoubleChecker : IWordChecker 
	{
		IStringHelper theWord;
		
		public void SetWord(IStringHelper word)
		{
			this.theWord = word;
		}

		public bool Matches()
		{
			return theWord.IsDouble();
		}

		public int ErrorIndex()
		{
			return 0;
		}
		
		public string ToolTipForErrorAfter()
		{
			return "";
		}
		
		public bool HasPartialError()
		{
			return false;
		}
		
		public string GetPartialError()
		{
			return "";
		}
		
		/// <summary>
		/// An empty word is offered "-" and digits, "-" or a double is offered digits, and "." is
		/// added only when IsInteger returns true.
		/// </summary>
		public IEnumerable<string> GetAllowedText()
		{
			var correctStrings = new List<string>();
			if (theWord.EqualsString(""))
			{
				correctStrings.Add("-");
			}
			if (theWord.IsDouble() || theWord.EqualsString("") || theWord.EqualsString("-"))
			{
				correctStrings.AddRange(new[]{"1","2","3","4","5","6","7","8","9","0"});
			}
			if (theWord.IsInteger())
			{
				correctStrings.Add(".");
			}
			return correctStrings;
		}
	}
}
