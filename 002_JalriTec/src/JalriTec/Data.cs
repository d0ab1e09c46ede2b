namespace JalriTec
{
	/// <summary>
	/// Loop data for the loop control.
	/// </summary>
	public enum Data : short {
                           /// <summary>
                           /// Loop1
                           /// </summary>
                           Loop1 =1, 
                           /// <summary>
                           /// Loop2
                           /// </summary>
                           Loop2=2, 
                           /// <summary>
                           /// Loop3
                           /// </summary>
                           Loop3=3
                           }
}
