namespace JalriTec
{
	/// <summary>
	/// Specifies the type of instrument.
	/// </summary>
  public enum PVTType :short { 
                             /// <summary>
                             /// Carbon
                             /// </summary>
                             carbon, 
                             /// <summary>
                             /// DewPoint
                             /// </summary>
                             dewpoint, 
                             /// <summary>
                             /// Oxygen
                             /// </summary>
                             oxygen, 
                             /// <summary>
                             /// Millivolts
                             /// </summary>
                             millivolts,
                             /// <summary>
                             /// Multiloop
                             /// </summary>
                             multiloop,
                             /// <summary>
                             /// Vacuum
                             /// </summary>
                             vacuum,
                             /// <summary>
                             /// Ir_Probe
                             /// </summary>
                             ir_probe,
                             /// <summary>
                             /// Nitrider
                             /// </summary>
                             nitrider,
                             /// <summary>
                             /// CarbonDTC
                             /// </summary>
                             carbon_dtc,
                             /// <summary>
                             /// Cascade
                             /// </summary>
                             cascade,
                             /// <summary>
                             /// Carbon_RTC
                             /// </summary>
                             carbon_rtc,
                             /// <summary>
                             /// FNC
                             /// </summary>
                             fnc,
                             /// <summary>
                             /// Millivolt_RTC
                             /// </summary>
                             millivolt_rtc,
                             /// <summary>
                             /// Test
                             /// </summary>
                             test=63
                           }
}
