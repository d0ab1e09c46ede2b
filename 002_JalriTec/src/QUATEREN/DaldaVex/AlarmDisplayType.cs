namespace QUATEREN.DaldaVex
{
  	/// <summary>
  	/// Controls which log files to read
  	/// </summary>
    public enum AlarmDisplayType
    {
      /// <summary>
      /// Implicit values follow declaration order: active is 0 and historical is 1.
      /// </summary>
      active,
      historical
    }
}
