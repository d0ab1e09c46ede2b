namespace BrasaTec.Instrument
{
    /// <summary>
    /// Register tables read by the 9205 setup editors. The numbers are the ones the 9205 display
    /// screens and register constants use for the same fields.
    /// </summary>
    public partial class BrasaTec9205 : InstrumentBase
    {
        public enum SysAddrs
        {
            mode = 0,               // firmware revision x100; the 9130 makes the same test as data[0] > 214
            PIC_mode = 6,           // modeB, "Host 232 Mode"
            PVT_mode = 12,          // PVT_Type
            MMI_window_update = 13, // cascade_mode, cascade inhibit and PV difference cutback bits
            rcp_bit_ofst = 25339    // "Start Quench" (PROG24.Q_strt_evt in the programmer block)
        }

        public enum InstrumentPortModes
        {
            MMI = 0,
            Modbus = 1,
            ADAM = 2,
            BrasaTecAio = 3,
            Yokogawa = 4,
            Cal_term = 5,
            Televac = 9,
            DF1_Modbus_master = 9
        }

        public enum PICPortModes
        {
            DF1_Modbus_master = 9
        }

        public enum DF1TypeModes
        {
            ML_Modbus = 0,
            MCM_Modbus = 1,
            DF1_PLC5 = 2,
            DF1_Slik = 3
        }

        // Loop 1, loop 2, event and quench instrument of the furnace setup
        public enum LoopControllerIndexAddrs
        {
            A1Idx = 25251,
            T1Idx = 25252,
            E1Idx = 25253,
            R1Idx = 25254
        }

        public enum DPTimeAddrs
        {
            H_LP1_Intgrl = 25325,   // atmosphere wait limit
            H_LP2_Intgrl = 25326,   // temperature wait limit
            hold = 25316,           // default hold time
            dev_alm_dly = 25327     // deviation alarm delay
        }

        // Input n's type, full scale and decimal point move by Offset per input
        public enum INChannelAddrs
        {
            Offset = 5,
            Type = 16,
            Full = 19,
            Dec_pt = 20,
            Hi_sp = 500,
            Hi_hys = 503
        }

        public enum InputBoardTripStatusIndex
        {
            Size = 4
        }

        // Bits of the alarm type word
        public enum AlarmType
        {
            Inhibit1 = 7,   // 0 SP blocks alarm
            Hi_limit = 9    // disable on open input
        }

        public enum RedundantTCModeAddrs
        {
            manual = 2
        }

        // Alarm setup selection of the thermocouple check screen
        public enum InputTypeIndex
        {
            DP = 3
        }

        // Bit of the AI board input type word
        public enum AIBTypes
        {
            Direction = 12
        }

        // Four registers each from IP_addr, IP_mask and IP_gate
        public enum ENET
        {
            ip_addr_lw = 915,
            ip_addr_hgh = 916,
            ip_addr_hghst = 917,
            ip_mask_lw = 919,
            ip_mask_hgh = 920,
            ip_mask_hghst = 921,
            ip_gate_lw = 923,
            ip_gate_hgh = 924,
            ip_gate_hghst = 925
        }
    }
}
