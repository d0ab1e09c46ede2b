namespace Modbus
{
    /// <summary>
    /// Modbus function of a transaction, by its function code. The longer names are the same
    /// codes under the names the masters use.
    /// </summary>
    public enum MBFunctions
    {
        Read3 = 3,
        Write = 6,
        WriteMulti = 16,
        /// <summary>
        /// Read of the extended register range (offsets at or above ModbusTCP.EXTENDED_MB_OFFSET).
        /// </summary>
        BrasaTecReadExtended = 100,

        READ_HOLDING_REGISTERS = Read3,
        ReadHoldingRegisters = Read3,
        WriteSingleRegister = Write,
        MULTIPLE_WRITE_REGISTERS = WriteMulti
    }
}
