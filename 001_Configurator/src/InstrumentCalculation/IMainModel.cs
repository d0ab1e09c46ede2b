using InstrumentCalculation.MVP;

namespace InstrumentCalculation
{
    /// <summary>
    /// The checked calculation lines as the presenters see them.
    /// </summary>
    public interface IMainModel
    {
        event EventDelegate ErrorChanged;
        event EventDelegate ToolTipChanged;
        event EventDelegate TotalSecondsChanged;

        void SetLines(string[] lines);
        int GetCurrentLineIndex();
        int CurrentErrorCharIndex();
        void SetCursorLocation(int cursorLineIndex, int cursorCharIndex);
        string GetToolTip();
        void SetMillisecondsPerLine(string millisecondsPerLine);
        string GetMillisecondsPerLineToolTip();
        string GetTotalSeconds();
        string[] GetAllowedText(string currentText);
    }
}
