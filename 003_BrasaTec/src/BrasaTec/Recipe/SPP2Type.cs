namespace BrasaTec.Recipe
{
    /// <summary>
    /// Programmer type of the SPP2 models (9005, 9205, 9215), read from their type registers.
    /// These hold PVT type numbers: 0 carbon, 1 dewpoint, 3 millivolts, 4 multiloop (generic),
    /// 5 vacuum, 7 nitrider, 9 cascade. Types with no known number follow from 10 on.
    /// </summary>
    public enum SPP2Type
    {
        CARBON = 0,
        DEWPOINT = 1,
        MILLIVOLT = 3,
        GENERIC = 4,
        TORR = 5,
        spp2_nitride = 7,
        cascade = 9,

        // no number known: declaration order
        RampToSetpoint = 10,
        SquareRamps,
        TuneStatus,
        RampToSetpointExt,
        SquareRampsExt,
        TuneStatusExt,
        SPP2_8100,
        Sp,
        SpPb,
        rem_com
    }
}
