/*
 * Combines several word checkers as alternatives. A word matches if any inner checker matches, and
 * the error, partial-error and allowed-text queries are merged across all of them.
 */
using System.Collections.Generic;

namespace InstrumentCalculation.MainModel.WordCheckers
{
	class VarChecker : IWordChecker
	{
		private IStringHelper theWord;
		private readonly List<IWordChecker> wordCheckers;
		private readonly string toolTip;
		private bool matches;

		public VarChecker(List<IWordChecker> wordCheckers, string toolTip)
		{
			this.wordCheckers = wordCheckers;
			this.toolTip = toolTip;
		}

		public void SetWord(IStringHelper word)
		{
			theWord = word;
			SetMatches();
		}

		private void SetMatches()
		{
			matches = false;
			// Every inner checker receives the word, even after one matches, because the later
			// queries read their state.
			foreach (IWordChecker wc in wordCheckers)
			{
				wc.SetWord(theWord);
				if (wc.Matches())
				{
					matches = true;
				}
			}
		}

		public bool Matches()
		{
			return matches;
		}

		public int ErrorIndex()
		{
			// Starts from 0, so it returns 0 unless some inner checker reports a larger index.
			int maxErrorIndex = 0;
			foreach (IWordChecker wc in wordCheckers)
			{
				if (wc.ErrorIndex() > maxErrorIndex)
				{
					maxErrorIndex = wc.ErrorIndex();
				}
			}
			return maxErrorIndex;
		}

		public string ToolTipForErrorAfter()
		{
			return toolTip;
		}

		public bool HasPartialError()
		{
			foreach (IWordChecker wc in wordCheckers)
			{
				if(wc.HasPartialError())
				{
					return true;
				}
			}
			return false;
		}

		public string GetPartialError()
		{
			// Takes the message from the first inner checker in list order that reports a partial
			// error.
			foreach (IWordChecker wc in wordCheckers)
			{
				if (wc.HasPartialError())
				{
					return wc.GetPartialError();
				}
			}
			return "";
		}

		public IEnumerable<string> GetAllowedText()
		{
			List<string> allowedText = new List<string>();
			foreach(IWordChecker wc in wordCheckers)
			{
				allowedText.AddRange(wc.GetAllowedText());
			}
			return allowedText;
		}
	}
}
