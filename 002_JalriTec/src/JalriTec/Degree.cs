using System;

namespace JalriTec
{
  /// <summary>
  /// The Type of Degree that the instrument will operate in.
  /// </summary>
  public enum Degree {
    /// <summary>
    /// Fahrenheit
    /// </summary>
    Fahrenheit, 
    /// <summary>
    /// Celcius
    /// </summary>
    Celcius}
}
