/*
 * Decides whether a word is a prefix followed by an integer within that prefix's range, and gives
 * hints while the word is being typed. The constructor arrays are parallel: index i pairs a type
 * name, a prefix, a minimum and a maximum. SetWord must be called first, because every other
 * method reads the stored word.
 */
using System;
using System.Collections.Generic;

namespace InstrumentCalculation.MainModel.WordCheckers
{
    public class PrefixNumberChecker : IWordChecker
    {
        IStringHelper theWord;
        string[] typeNames;
        readonly string[] prefixes;
        readonly int[] minVals;
        readonly int[] maxVals;

        public PrefixNumberChecker(string[] typeNames, string[] prefixes, int[] minVals, int[] maxVals)
        {
            this.typeNames = typeNames;
            this.prefixes = prefixes;
            this.minVals = minVals;
            this.maxVals = maxVals;
        }
        #region IWordChecker Members

        public void SetWord(IStringHelper word)
        {
            theWord = word;
        }

        public bool Matches()
        {
            // If the prefix, minimum and maximum arrays differ in length, no word matches.
            if (minVals.Length == maxVals.Length && maxVals.Length == prefixes.Length)
            {
                for (int i = 0; i < minVals.Length; i++)
                {
                    string prefix = prefixes[i];
                    // Prefixes are tried in order, and a prefix that fits but gives an
                    // out-of-range number falls through to the next one. For example, with prefix
                    // "R", min 1 and max 10, "R5" strips to 5 and matches, while "R12" does not.
                    if (theWord.StartsWith(prefix))
                    {
                        IStringHelper str = theWord.RemoveFromBeginning(prefix);
                        if (str.IsInteger())
                        {
                            int value = str.GetInteger();
                            if (value >= minVals[i] && value <= maxVals[i])
                                return true;
                        }
                    }
                }
            }
            return false;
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
            if (theWord.StartsWith(prefixes))
                return true;
            return false;
        }

        public string GetPartialError()
        {
            for (int i = 0; i < prefixes.Length; i++)
            {
                if (theWord.StartsWith(prefixes[i]))
                    return "Valid " + typeNames[i] + " are " + prefixes[i] + minVals[i] + " - " + prefixes[i] + maxVals[i];
            }
            return "";
        }

        public IEnumerable<string> GetAllowedText()
        {
            List<string> list = new List<string>();
            // An empty word is offered the prefixes, a word starting with a prefix is offered the
            // ten digits, and any other word gets an empty list.
            if (theWord.EqualsString(""))
                list.AddRange(prefixes);
            if (theWord.StartsWith(prefixes))
                list.AddRange(new string[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "0" });
            return list;
        }
        #endregion
    }
}
