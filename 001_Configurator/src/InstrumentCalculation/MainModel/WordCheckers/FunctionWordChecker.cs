/*
 * Checks a word that should begin with one of a fixed set of function prefixes, and hands the rest
 * of the word to a list of inner checkers. SetWord recomputes every result field, so Matches,
 * ErrorIndex, HasPartialError and GetPartialError describe the last word set. The inner checkers
 * are shared, and GetAllowedText also calls SetWord on them, so their state changes whenever
 * either method runs.
 */
using InstrumentCalculation.MainModel;
using System.Collections.Generic;
using System.Linq;

namespace InstrumentCalculation.MainModel.WordCheckers
{
	public class FunctionWordChecker : IWordChecker
	{
		private List<IWordChecker> wordCheckers;
		private readonly string[] functions;
		private IStringHelper theWord;
		private bool matches = false;
		private int errorIndex;
		private bool hasPartialError = false;
		private string partialError;

		public FunctionWordChecker(List<IWordChecker> wordCheckers, string[] functions)
		{
			this.wordCheckers = wordCheckers;
			this.functions = functions;
		}

		public void SetWord(IStringHelper word)
		{
			theWord = word;
			SetMatches();
		}

		/// <summary>
		/// A word matches when any inner checker matches the text after the prefix. Until one
		/// matches, the partial error with the highest index wins, ties go to the later checker,
		/// and the default message stays if none reports one.
		/// </summary>
		private void SetMatches()
		{
			matches = false;
			errorIndex = 0;
			hasPartialError = false;
			partialError = "must be followed by parentheses";
			bool isErrorIndexSet = false;

			foreach (string func in functions)
			{
				if (theWord.StartsWith(func))
				{
					IStringHelper newWord = theWord.Substring(func.Length);//remove the function portion from the start of the word
					foreach (IWordChecker wordChecker in wordCheckers)
					{
						wordChecker.SetWord(newWord);
						if (wordChecker.Matches())
						{
							matches = true;
						}
						if (!matches)
						{
							hasPartialError = true;
							if (wordChecker.HasPartialError() && wordChecker.ErrorIndex() >= errorIndex)
							{
								partialError = wordChecker.GetPartialError();
								errorIndex = wordChecker.ErrorIndex();
								isErrorIndexSet = true;
							}
						}
					}
					if (isErrorIndexSet)
					{
						// Inner indices count from the end of the prefix, so they are shifted to
						// point into the whole word: with a 3-character prefix, an inner error at
						// 2 becomes 5.
						errorIndex += func.Length;
					}
				}
			}
		}

		public bool Matches()
		{
			return matches;
		}

		public int ErrorIndex()
		{
			return errorIndex;
		}
		public string ToolTipForErrorAfter()
		{
			return "";
		}

		public bool HasPartialError()
		{
			return hasPartialError;
		}

		public string GetPartialError()
		{
			return partialError;
		}

		/// <summary>
		/// SetWord must have been called first, because theWord is read directly here.
		/// </summary>
		public IEnumerable<string> GetAllowedText()
		{
			List<string> allowed = new List<string>();

			//If theWord is empty add the functions
			if (theWord.EqualsString(""))
			{
				allowed.AddRange(functions);
			}

			//For each function see if theWord starts with and get the allowed values after that function
			foreach (string func in functions)
			{
				if (theWord.StartsWith(func))
				{
					IStringHelper newWord = theWord.Substring(func.Length);//remove the function portion from the start of the word
					foreach (IWordChecker wordChecker in wordCheckers)
					{
						wordChecker.SetWord(newWord);
						allowed.AddRange(wordChecker.GetAllowedText());
					}
				}
			}
			return allowed;
		}
	}
}
