/*
 * Maps between the constructor's button texts, some of which carry one leading space, and the
 * texts used for display. The space is stripped for display and added back when a chosen text is
 * not in the list as it stands.
 */
using System;
using System.Collections.Generic;

// ReSharper disable CheckNamespace
namespace InstrumentCalculation.Buttons
// ReSharper restore CheckNamespace
{
    public class ButtonArrayHelper
    {
        private readonly string[] texts;
        public ButtonArrayHelper(string[] texts)
        {
            this.texts = texts;
        }

        public string[] GetAllowedButtons()
        {
            var resultsList = new List<string>();

            foreach (var text in texts)
            {
                // A lone space is kept as it is, so it does not become an empty string.
                if ((text.StartsWith(" ")) && (text != " "))
                {
                    resultsList.Add(text.Substring(1, text.Length - 1));
                }
                else
                {
                    resultsList.Add(text);
                }
            }

            return resultsList.ToArray();
        }

        public string GetNewLastText(string lastText)
        {
            var tempList = new List<string>(texts);
            if (tempList.Contains(lastText))
            {
                return lastText;
            }
            // Example: with " Run" in the list, "Run" is not found as it stands, so this returns "
            // Run".
            return " " + lastText;

        }
    }
}
