namespace BrasaTec.Recipe
{
    /// <summary>
    /// Programmer (recipe) type. The value is word 0 of a recipe and is read from the
    /// instrument's programmer type register, whose numbers are: 0 % carbon, 1 dewpoint,
    /// 2 millivolts, 3 temperature only, 4 dual temperature, 5 vacuum, 6 probe + IR, 7 nitrider,
    /// 8 carbon + dual temp, 9 cascade. The other names of a number are the same type as the
    /// model files and recipe controls call it. Types with no known number follow from 10 on.
    /// </summary>
    public enum SPPType
    {
        CARBON = 0,
        DP = 1,
        mV = 2,
        VACUUM = 5,
        IR_PROBE = 6,
        NITRIDER = 7,
        CARBONDTC = 8,

        // same numbers under the names of the models and recipe controls
        CO = CARBON,
        atmosphere = CARBON,
        C_Percent = CARBON,
        PPG = CARBON,
        ANALOG_SINGLE = CARBON,
        dewpoint = DP,
        CO2_Temp = DP,
        RH = DP,
        MULTISTREAM_TEMPERATURE = DP,
        vac = VACUUM,
        m9220type = VACUUM,
        LogicPressure = VACUUM,
        Decarb_CO = IR_PROBE,
        SPPG4 = IR_PROBE,
        THERMOX_SINGLE = IR_PROBE,
        MV = NITRIDER,
        Exo = NITRIDER,
        THERMOX4_SINGLE = NITRIDER,
        Atmoshpere_Ratio = CARBONDTC,
        SINGLE_STREAM_TEMPERATURE = CARBONDTC,

        // no number known: declaration order
        OXYGEN = 10,
        O2_Percent = OXYGEN,
        CGO = OXYGEN,
        ANALOG_DUAL = OXYGEN,
        thermal = 11,
        furnace,
        generic,
        multi,
        none,
        error,
        sequential,
        Axial,
        prog24_BrasaTec,
        nadaProg,
        Ware2000,
        nonramping,
        ramping,
        tuneStatus,
        nonrampingExt,
        rampingExt,
        tuneStatusExt,
        Default_9000_v1205,
        NSPP3_9000_v1200,
        BrasaTec49_2_9000_v1204,
        Default_9000_v1300,
        BrasaTec49_2_9000_v1235,
        NSPP3_9000_v1233,
        Default_9100_v1800,
        BrasaTec49_8_9000_v1232
    }
}
