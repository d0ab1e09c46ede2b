namespace BrasaTec.Instrument
{
    /// <summary>
    /// Values of the PVT type register (12) that the 9215 editors write and compare; the numbers are
    /// those of the 9215 PVT type screen (0 % Carbon, 7 Nitrider, 11 FNC).
    /// </summary>
    public partial class BrasaTec9215 : InstrumentBase
    {
        public enum InstrumentOp
        {
            Carburize = 0,
            Nitride = 7,
            FNC = 11
        }

        // The mode tables of register 12: nitrider (H2 and dissociation) and FNC
        public enum ModeType
        {
            PVT_DFNC = 7,
            PVT_FNC = 11
        }
    }
}
