namespace JalriTec
{
	/// <summary>
	/// Specifies the type of instrument.
	/// </summary>
  public enum Model {
                    /// <summary>
                    /// 9000
                    /// </summary>
                    BrasaTec9000, 
                    /// <summary>
                    /// 9010
                    /// </summary>
                    BrasaTec9010,
                    /// <summary>
                    /// 9100
                    /// </summary>
                    BrasaTec9100,
                    /// <summary>
                    /// 9200
                    /// </summary>
                    BrasaTec9200,
                    /// <summary>
                    /// 9205
                    /// </summary>
                    BrasaTec9205,
                    /// <summary>
                    /// 9210
                    /// </summary>
                    BrasaTec9210,
                    /// <summary>
                    /// 9220
                    /// </summary>
                    BrasaTec9220,
                    /// <summary>
                    /// 9005
                    /// </summary>
                    BrasaTec9005,
                    /// <summary>
                    /// 9215
                    /// </summary>
                    BrasaTec9215,
                    /// <summary>
                    /// 9120
                    /// </summary>
                    BrasaTec9120,
                    // The names the main form sets: 9100, 9120 and 9215 (mSub1) are the models the loop
                    // formats apart, the other two use the default formatting.
                    m9100 = BrasaTec9100,
                    m9120 = BrasaTec9120,
                    mSub1 = BrasaTec9215,
                    m9072and74and80and90and92and94and95 = 10,
                    m9000and10 = 11
                    }
}
