namespace Configurator.Collection
{
    /// <summary>
    /// This class is used to hold all info pertinent to a single poll message.
    /// </summary>
    public class PollMessage
    {
        public int Offset;
        public int Count;
        public string DeviceID = "";

        public PollMessage()
        {
        }

        /// <summary>
        /// DeviceID, Offset and Count are stored as given without checks.
        /// </summary>
        public PollMessage(string device, int offset, int count)
        {
            DeviceID = device;
            Offset = offset;
            Count = count;
        }
    }	// end of class PollMessage
}
