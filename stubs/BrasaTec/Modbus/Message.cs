// A replacement of the NModbus 1.x library's message types (IModbusMessage, ModbusMessageFactory,
// SlaveException), written for this project: only what its Modbus files and the masters here use.
using System;

namespace Modbus.Message
{
    /// <summary>
    /// One Modbus request or reply: the unit it is for, the TCP transaction id and the PDU
    /// (function code and data).
    /// </summary>
    public interface IModbusMessage
    {
        byte SlaveAddress { get; }
        byte FunctionCode { get; }
        ushort TransactionId { get; set; }
        byte[] ProtocolDataUnit { get; }
    }

    internal class ModbusMessage : IModbusMessage
    {
        private readonly byte _slaveAddress;
        private readonly byte[] _pdu;

        public ModbusMessage(byte slaveAddress, byte[] pdu)
        {
            _slaveAddress = slaveAddress;
            _pdu = pdu;
        }

        public byte SlaveAddress { get { return _slaveAddress; } }
        public byte FunctionCode { get { return _pdu[0]; } }
        public ushort TransactionId { get; set; }
        public byte[] ProtocolDataUnit { get { return _pdu; } }
    }

    public static class ModbusMessageFactory
    {
        /// <summary>
        /// Builds a request from a frame of unit id and PDU, as the transports read it.
        /// </summary>
        public static IModbusMessage CreateModbusRequest(byte[] frame)
        {
            if (frame == null || frame.Length < 2)
                throw new FormatException("A Modbus frame needs at least a unit id and a function code.");

            byte[] pdu = new byte[frame.Length - 1];
            Array.Copy(frame, 1, pdu, 0, pdu.Length);
            return new ModbusMessage(frame[0], pdu);
        }
    }
}

namespace Modbus
{
    /// <summary>
    /// The slave answered with a Modbus exception reply.
    /// </summary>
    public class SlaveException : Exception
    {
        public SlaveException(byte functionCode, byte exceptionCode)
            : base(String.Format("Function code {0}. Exception code {1}{2}.", functionCode, exceptionCode,
                exceptionCode == 1 ? " - illegal function" : exceptionCode == 2 ? " - illegal data address" :
                exceptionCode == 3 ? " - illegal data value" : ""))
        {
        }
    }
}
