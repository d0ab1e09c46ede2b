namespace Modbus
{
    /// <summary>
    /// Link a transaction went over; same members and numbers as BrasaTec.Media.
    /// </summary>
    public enum CommunicationsMedia
    {
        Serial,
        Ethernet,
        DaldaVex
    }
}
