namespace BrasaTec.Instrument
{
    public partial class BrasaTec9220
    {
        /// <summary>
        /// Register blocks of 100, by block number: the Televac block is the base that TelevacBase
        /// gives (IN1_Full_scale, 19).
        /// </summary>
        public enum Block { Televac = 19 }

        /// <summary>
        /// Registers of the 9200 map that the 9220 shares; product_ID is 900 as in BrasaTec9220.
        /// </summary>
        public enum Block9200 { product_ID = 900 }
    }
}
