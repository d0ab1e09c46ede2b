namespace BrasaTec.Instrument
{
    /// <summary>
    /// PVT type of the DPVT controllers (register 12); the numbers are those of the PVT type tables in
    /// BrasaTec9205.SetupPages.cs, where 63 is the test mode. dew_pt and mV are other names of dewpoint and
    /// millivolts.
    /// </summary>
    public enum DPVTType : short
    {
        carbon = 0, dewpoint = 1, dew_pt = 1, millivolts = 3, mV = 3, multiloop = 4, carbon_dtc = 8, cascade = 9,
        carbon_rtc = 10, dewpoint_rtc = 11, dew_pt_rtc = 11, millivolts_rtc = 12, mV_rtc = 12, test = 63
    }
}
