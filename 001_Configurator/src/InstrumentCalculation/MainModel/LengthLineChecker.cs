/*
 * Flags a line longer than maxLength characters, judged once in the constructor. The reported
 * error index is always maxLength + 1, and no completion text is offered.
 */
using System;

namespace InstrumentCalculation.MainModel
{
    class LengthLineChecker: ILineChecker
    {
        private readonly bool containsError;
        private readonly int maxLength;

        public LengthLineChecker(string line, int maxLength)
        {
            this.maxLength = maxLength;
            // A line of exactly maxLength characters passes; maxLength 20 accepts 20 characters
            // and flags 21.
            containsError = line.Length > maxLength;
        }

        public bool ContainsError()
        {
            return containsError;
        }

        public int ErrorIndex()
        {
            return maxLength + 1;
        }

        public string GetToolTip()
        {
            return "Cannot have more than " + maxLength + " charactors per line";
        }

        public string[] GetAllowedText()
        {
            return new String[0];
        }
    }
}
