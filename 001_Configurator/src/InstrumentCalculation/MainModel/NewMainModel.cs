/*
 * Models a line-based script editor. SetLines stores the new lines, asks the line-checker factory
 * for a checker on each line that needs rechecking, and fires ErrorChanged once per checked line,
 * then TotalSecondsChanged. The last checker created and currentLineIndex are shared state, so
 * handlers should read GetCurrentLineIndex and CurrentErrorCharIndex during each ErrorChanged
 * event. Total time is the line count up to END multiplied by the validated milliseconds per line.
 */
using InstrumentCalculation.MVP;

namespace InstrumentCalculation.MainModel
{
	class NewMainModel : IMainModel
	{
		private const int MinMilliseconds = 10;
		private const int MaxMilliseconds = 10000;
		private const int NumLines = 50;

		public event EventDelegate ErrorChanged;
		public event EventDelegate ToolTipChanged;
		public event EventDelegate TotalSecondsChanged;
		private string[] theLines = new string[]{};
		private string[] oldLines = new string[] { };
		private int milliseconds = MinMilliseconds;
		private string millisecondsToolTip = "";
		private int toolTipLine = 0;
		private ILineChecker currentLineChecker;
		private int currentLineIndex = 0;
		private readonly ILineCheckerFactory lineCheckerFactory;

		public NewMainModel(ILineCheckerFactory lineCheckerFactory)
		{
			this.lineCheckerFactory = lineCheckerFactory;
		}

		public void SetLines(string[] lines)
		{
			// The previous array is kept so SetErrors can compare line by line; on the first call
			// it is empty, so every line gets checked.
			oldLines = theLines;
			theLines = lines;
			SetErrors();
			EventSender.FireEvent(TotalSecondsChanged);
		}

		private void SetErrors()
		{
			currentLineIndex = 0;
			for (int i = 0; i < theLines.Length; i++)
			{
				if (oldLines.Length <= i)
				{
					currentLineChecker = lineCheckerFactory.CreateLineChecker(theLines, i);
					EventSender.FireEvent(ErrorChanged);
				}
				else if (oldLines[i] != theLines[i])
				{
					currentLineChecker = lineCheckerFactory.CreateLineChecker(theLines, i);
					EventSender.FireEvent(ErrorChanged);
				}
				else if (oldLines[i] == "IF" || oldLines[i] == "ENDIF" || oldLines[i] == "ELSE" || theLines[i] == "IF" || theLines[i] == "ENDIF" || theLines[i] == "ELSE")
				{
					// Lines reading IF, ELSE or ENDIF, before or after the edit, are rechecked
					// even when unchanged; the checker receives the whole array, so its result can
					// depend on other lines.
					currentLineChecker = lineCheckerFactory.CreateLineChecker(theLines, i);
					EventSender.FireEvent(ErrorChanged);
				}
				// The index is raised after the event fires, so ErrorChanged handlers see the line
				// just checked; after the loop it equals the line count.
				currentLineIndex++;
			}
		}

		public int GetCurrentLineIndex()
		{
			return currentLineIndex;
		}

		public int CurrentErrorCharIndex()
		{
			// Uses whichever checker was created last, by SetErrors or GetToolTip, so it depends
			// on one of them having run first.
			if(currentLineChecker.ContainsError())
			{
				return currentLineChecker.ErrorIndex();
			}
			return -1;
		}

		public void SetCursorLocation(int cursorLineIndex, int cursorCharIndex)
		{
			toolTipLine = cursorLineIndex;
			EventSender.FireEvent(ToolTipChanged);
		}

		public string GetToolTip()
		{
			string toolTip = "";
			if (theLines.Length > toolTipLine)
			{
				// This replaces the shared checker, so a later CurrentErrorCharIndex reports on
				// the tooltip line.
				currentLineChecker = lineCheckerFactory.CreateLineChecker(theLines, toolTipLine);
				toolTip = currentLineChecker.GetToolTip();
			}
			return toolTip;
		}

		public void SetMillisecondsPerLine(string millisecondsPerLine)
		{
			int millisecondsAsInt;
			bool success = int.TryParse(millisecondsPerLine, out millisecondsAsInt);
			if (success)
			{
				// Text that is out of range or not a number falls back to 10 ms and sets the
				// tooltip text; "5", for example, gives 10 ms and the range message.
				if (millisecondsAsInt >= MinMilliseconds && millisecondsAsInt <= MaxMilliseconds)
				{
					milliseconds = millisecondsAsInt;
					millisecondsToolTip = "";
				}
				else
				{
					milliseconds = MinMilliseconds;
					millisecondsToolTip = "must be an integer between " + MinMilliseconds + " and " + MaxMilliseconds;
				}
			}
			else
			{
				milliseconds = MinMilliseconds;
				millisecondsToolTip = "must be an integer between " + MinMilliseconds + " and " + MaxMilliseconds;
			}
			EventSender.FireEvent(TotalSecondsChanged);
		}

		public string GetMillisecondsPerLineToolTip()
		{
			return millisecondsToolTip;
		}

		public string GetTotalSeconds()
		{
			// The first END line ends the count: END at index 4 with 200 ms gives 5 * 0.2 = 1.
			// With no END, 50 lines are counted.
			for (int i = 0; i < theLines.Length; ++i)
			{
				if (theLines[i] == "END")
				{
					return CalculateTime(i);
				}
			}
			return CalculateTime(NumLines - 1);
		}

		public string[] GetAllowedText(string currentText)
		{
			return lineCheckerFactory.CreateLineChecker(new string[] { currentText }, 0).GetAllowedText();
		}

		private string CalculateTime(int lineIndex)
		{
			// The index is zero-based, so 1 is added to count the END line itself.
			int timeInLines = lineIndex + 1;
			return (timeInLines * (milliseconds / 1000.0)).ToString();
		}
	}
}
