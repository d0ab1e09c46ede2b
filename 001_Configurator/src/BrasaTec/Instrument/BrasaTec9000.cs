namespace BrasaTec.Instrument
{
    /// <summary>
    /// Handler for the 9000 and 9010 controllers (Interface sends both here). The tree holds no
    /// register map for them, so every call gives InstrumentBase's answer.
    /// </summary>
    public class BrasaTec9000 : InstrumentBase
    {
        public BrasaTec9000()
        {
        }
    }
}
