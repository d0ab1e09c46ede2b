using InstrumentCalculation.MVP;

namespace InstrumentCalculation.Buttons
{
    /// <summary>
    /// The keypad as its presenter sees it.
    /// </summary>
    public interface IButtonView
    {
        event EventDelegate TextAddRequested;
        event EventDelegate BackSpaceRequested;

        string GetLastText();
        void SetAllowedText(string[] texts);
        void CloseForm();
    }
}
