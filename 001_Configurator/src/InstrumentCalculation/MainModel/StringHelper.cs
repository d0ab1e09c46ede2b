using System;
using System.Collections.Generic;
using System.Linq;

namespace InstrumentCalculation.MainModel
{
	public class StringHelper : IStringHelper
	{
		private readonly string line;

		public StringHelper(string line)
		{
			this.line = line;
		}

		/// <summary>
		/// Splits on single spaces, but keeps going while a "(" is still open, so "f(a b) c"
		/// becomes "f(a b)" and "c". Consecutive spaces produce empty words.
		/// </summary>
		public List<IStringHelper> Split()
		{
			//split will separate a string, breaking at each space, however, if something in () the () will be kept tied together
			List<IStringHelper> wordList = new List<IStringHelper>();
			string[] splitString = line.Split(' ');
			int numOpenParenth = 0;//needed to determine when ) will count
			string tempSplitString = "";
			foreach (string s in splitString)
			{
				if (tempSplitString == "")
				{
					tempSplitString = s;
				}
				else
				{
					tempSplitString += " " + s;
				}

				int numParenth = GetNumChar('(', s);
				int numEndParenth = GetNumChar(')', s);
				numOpenParenth += numParenth - numEndParenth;
				// More ")" than "(" ends the word and resets the count to zero, so a stray ")"
				// cannot stop later words from being split.
				if (numOpenParenth < 1)
				{
					numOpenParenth = 0;
					wordList.Add(new StringHelper(tempSplitString));
					tempSplitString = "";
				}
			}
			// if tempSplitString != "" then that means it did not have a properly matching closed parenthesis ")" and will not get added in the loop above
			if (tempSplitString != "")
			{
				wordList.Add(new StringHelper(tempSplitString));
			}
			return wordList;
		}

		public bool EqualsString(string s)
		{
			return line == s;
		}

		public bool EqualsString(string[] strings)
		{
			foreach (string s in strings)
			{
				if (s == line)
				{
					return true;
				}
			}
			return false;
		}

		public bool SurroundedByParentheses()
		{
			return (line.StartsWith("(") && line.EndsWith(")") && EqualParentheses());

		}

		/// <summary>
		/// If the string is surrounded by parenthesis
		/// will remove the matching parenthesis at the beginning and end of the string
		/// if the string is not surrounded by parenthesis will just remove the preceding parenthesis
		/// if the number of "(" does not equal the number of ")" will just remove the preceding parenthesis
		/// </summary>
		public IStringHelper GetWithoutSurroundingParentheses()
		{
			string newLine = line;
			// The check only compares counts, so "(a)(b)" is also stripped, giving "a)(b".
			if (newLine.StartsWith("(") && newLine.EndsWith(")") && GetNumChar('(',newLine) == GetNumChar(')', newLine))
			{
				newLine = newLine.Substring(1, newLine.Length - 2);//remove parenthesis at start and end
			}
			else if (newLine.StartsWith("("))
			{
				newLine = newLine.Substring(1);//remove parenthesis at start
			}
			return new StringHelper(newLine);
		}

		public bool StartsWith(string s)
		{
			return line.StartsWith(s);
		}

		public bool StartsWith(string[] ss)
		{
			foreach (string s in ss)
			{
				if (line.StartsWith(s))
				{
					return true;
				}
			}
			return false;
		}

		public IStringHelper GetNewWord(string str)
		{
			return new StringHelper(str);
		}

		public IStringHelper Substring(int startIndex)
		{
			return new StringHelper(line.Substring(startIndex));
		}

		public bool EqualParentheses()
		{
			char[] lineChars = line.ToCharArray();
			int numOpenParenth = 0;
			int numCloseParenth = 0;
			for (int i = 0; i < lineChars.Length; i++)
			{
				if (lineChars[i] == '(')
				{
					numOpenParenth++;
				}
				if (lineChars[i] == ')')
				{
					numCloseParenth++;
				}
			}
			return numOpenParenth == numCloseParenth;
		}

		public IStringHelper RemoveFromBeginning(string prefix)
		{
			string newString = line;
			if (StartsWith(prefix))
			{
				newString = newString.Substring(prefix.Length);//removing IC3_SP-  or any other prefix from the start of the line so I can check the remaining portion for errors
			}
			return new StringHelper(newString);
		}

		public bool IsInteger()
		{
			int i;
			// int.TryParse and double.TryParse use the current culture.
			return int.TryParse(line, out i);
		}

		public int GetInteger()
		{
			int i;
			int.TryParse(line, out i);
			return i;
		}

		public bool IsDouble()
		{
			double i;
			return double.TryParse(line, out i);
		}
		/// <summary>
		/// Returns the length of the line (Number of characters) + 1 to represent 1 space character between each line and whole line
		/// </summary>
		public int GetWholeLineErrorValue()
		{
			return line.Length + 1;
		}

		/// <summary>
		/// Returns the character offset where word wordIndex starts, counting one space between
		/// words. An index past the end or an empty word falls back to an earlier word. An empty
		/// sole or first word returns line length + 1, which points past the whole line.
		/// </summary>
		public int GetErrorIndex(int wordIndex)
		{
			List<IStringHelper> words = Split();
			if (words.Count <= wordIndex)
			{//if the wordIndex is greater than the number of words.. i.e. error index of after the last word of line
				if (words.Count == 1 || wordIndex == 0)
				{
					return 0;
				}
				else
				{
					return GetErrorIndex(wordIndex - 1);
				}
			}
			else if (words[wordIndex].EqualsString(""))
			{//if the word is empty
				if (words.Count == 1 || wordIndex == 0)
				{
					return GetWholeLineErrorValue();
				}
				else
				{
					return GetErrorIndex(wordIndex - 1);
				}
			}
			else
			{
				int index = 0;
				for (int i = 0; i < wordIndex; i++)
				{
					// Adding 1 per word assumes single spaces between words, matching how Split
					// breaks the line.
					index += words[i].GetLength() + 1;
				}
				return index;
			}

		}

		public bool EndsWith(string s)
		{
			return line.EndsWith(s);
		}

		public int GetLength()
		{
			return line.Length;
		}
		#region private methods
		/// <summary>
		/// Gets the number of occurrences of a character in a string
		/// </summary>
		private int GetNumChar(char charToFind, string str)
		{
			char[] strChars = str.ToCharArray();
			int num = 0;
			for (int i = 0; i < strChars.Length; i++)
			{
				if (strChars[i] == charToFind)
				{
					num++;
				}
			}
			return num;
		}
		#endregion
		public override string ToString()
		{
			return line;
		}
	}
}
