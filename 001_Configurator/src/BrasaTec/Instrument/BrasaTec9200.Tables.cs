namespace BrasaTec.Instrument
{
    /// <summary>
    /// Names the 9200 upper display reads. The controller type is the PVT type register, and flag2
    /// is register 13, whose bits 9 to 16 the nitrider screens read (bit 13 the N2 valve).
    /// </summary>
    public partial class BrasaTec9200 : InstrumentBase
    {
        public const int BrasaTec_CTL_type = PVT_Type;
        public const int BrasaTec_CTL_flag2 = Nitrider_mode;

        // BitN is bit N - 1 of a register word, so Bit10 | Bit11 shifted right by 9 gives 1 to 3
        public const int Bit1 = 0x0001;
        public const int Bit2 = 0x0002;
        public const int Bit3 = 0x0004;
        public const int Bit4 = 0x0008;
        public const int Bit9 = 0x0100;
        public const int Bit10 = 0x0200;
        public const int Bit11 = 0x0400;
        public const int Bit13 = 0x1000;
        public const int Bit14 = 0x2000;
        public const int Bit15 = 0x4000;
        public const int Bit16 = 0x8000;
    }
}
