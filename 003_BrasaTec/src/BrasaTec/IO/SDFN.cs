namespace BrasaTec.IO
{
    /// <summary>
    /// Transfer asked of DaldaVex.SendData.
    /// </summary>
    public enum SDFN
    {
        read,
        write
    }
}
