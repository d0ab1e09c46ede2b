namespace Configurator.Special_Tools
{
    /// <summary>
    /// Controller models as the device type holds them.
    /// </summary>
    public enum ptModel
    {
        cPT9130 = 9130,
        cPT9205 = 9205,
        cPT9210 = 9210,
        cPT9220 = 9220
    }

    /// <summary>
    /// Firmware revisions as register 0 holds them (revision x 100, so v237 is 2.37).
    /// </summary>
    public enum ptVersion : short
    {
        v101 = 101,
        v215 = 215,
        v221 = 221,
        v237 = 237
    }
}
