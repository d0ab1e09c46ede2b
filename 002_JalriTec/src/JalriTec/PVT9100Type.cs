using System;

namespace JalriTec
{

  /// <summary>
  /// Specifies the type of PVT9100
  /// </summary>
  public enum PVT9100Type : short 
  {
    /// <summary>
    /// Carbon Potential Type
    /// </summary>
    carbon,
    /// <summary>
    /// Dew Point Type
    /// </summary>
    dewpoint,
    /// <summary>
    /// Oxygen Potential Type
    /// </summary>
    oxygen,
    /// <summary>
    /// Millivolt Type
    /// </summary>
    millivolts,
    /// <summary>
    /// Vacuum Type
    /// </summary>
    vacuum,
    /// <summary>
    /// Implicit numbering continues from vacuum = 4, so temp1 is 5 through hp_mv_temp at 9. The
    /// later members jump to fixed codes.
    /// </summary>
    temp1,
    heated_probe,
    temp2,
    boiler_probe,
    hp_mv_temp,
    generic_dual_loop=16,
    redundant_probe=17,
    dual_pulse=32,
    test=63
  }
}
