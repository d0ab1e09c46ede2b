namespace InstrumentCalculation.MVP
{
    /// <summary>
    /// Handler of the views' and the model's events; the presenters read the new state back.
    /// </summary>
    public delegate void EventDelegate();
}
