using System;

namespace JalriTec
{
  /// <summary>
  /// Specifies the type of PVT9120
  /// </summary>
  public enum PVT9120Type : short 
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
    /// Continues from millivolts = 3, so dual_loop is 6; test stays fixed at 63.
    /// </summary>
    probe_redundancy,
    simple_nitrider,
    dual_loop,
    test=63
  }
}
