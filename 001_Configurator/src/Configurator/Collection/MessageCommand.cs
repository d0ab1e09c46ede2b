namespace Configurator.Collection
{
    /// <summary>
    /// What a queued Message asks of the device.
    /// </summary>
    public enum MessageCommand { Read, Write, ReadBits, WriteBits }
}
