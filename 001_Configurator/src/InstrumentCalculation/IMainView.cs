using InstrumentCalculation.MVP;

namespace InstrumentCalculation
{
    /// <summary>
    /// The editor window as the presenters see it.
    /// </summary>
    public interface IMainView
    {
        event EventDelegate LineChanged;
        event EventDelegate ViewCursorChanged;
        event EventDelegate SelectedCharIndexChanged;
        event EventDelegate MillisecondsPerLineChanged;
        event EventDelegate InsertSelected;
        event EventDelegate ViewClosed;

        string[] GetLines();
        string GetCursorLine();
        int GetCursorLineIndex();
        int GetCursorCharIndex();
        string GetMilliSecondsPerLine();
        void SetMillisecondsPerLineToolTip(string millisecondsPerLineToolTip);
        void SetTotalSeconds(string totalSeconds);
        void SetToolTip(string toolTip);
        void SetError(int lineIndex, int errorStart);
        void AddText(string text);
        void DoBackSpace();
        void SetFocus();
    }
}
