namespace BrasaTec
{
    /// <summary>
    /// Link a controller is reached over. Device files store the name (&lt;media&gt;Ethernet&lt;/media&gt;),
    /// legacy files the number.
    /// </summary>
    public enum Media
    {
        Serial,
        Ethernet,
        DaldaVex,
        RDS
    }
}
