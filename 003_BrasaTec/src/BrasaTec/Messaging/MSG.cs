namespace BrasaTec.Messaging
{
    /// <summary>
    /// Command of a queued BrasaTecMessage: read or write over serial, Ethernet or DaldaVex.
    /// </summary>
    public enum MSG
    {
        SM_READ_SERIAL,
        SM_READ_ETHERNET,
        SM_READ_BRASATEC,
        SM_WRITE_SERIAL,
        SM_WRITE_ETHERNET,
        SM_WRITE_BRASATEC
    }
}
