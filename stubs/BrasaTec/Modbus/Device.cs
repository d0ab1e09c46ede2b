// A replacement of the NModbus 1.x library's masters and slave base (ModbusIpMaster, ModbusSerialMaster,
// IModbusSerialMaster, ModbusSlave), written for this project: only what its Modbus files call.
// Function codes 3 (read holding registers), 6 (write single register) and 16 (write multiple registers).
using System;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;
using Modbus.Data;
using Modbus.IO;
using Modbus.Message;
using Modbus.Utility;

namespace Modbus.Device
{
    /// <summary>
    /// The requests a master sends. A failure throws: SlaveException for an exception reply,
    /// IOException or TimeoutException for a broken or missing reply.
    /// </summary>
    public abstract class ModbusMaster
    {
        private static int _lastTransactionId;
        private readonly ModbusTransport _transport;

        internal ModbusMaster(ModbusTransport transport)
        {
            _transport = transport;
        }

        public ModbusTransport Transport
        {
            get { return _transport; }
        }

        public ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            byte[] pdu = Send(slaveAddress, new byte[] { 3, (byte)(startAddress >> 8), (byte)startAddress, (byte)(numberOfPoints >> 8), (byte)numberOfPoints });
            if (pdu.Length != 2 + numberOfPoints * 2 || pdu[1] != numberOfPoints * 2)
                throw new IOException(String.Format("Asked for {0} registers, the reply holds {1} bytes.", numberOfPoints, pdu.Length - 2));
            byte[] data = new byte[pdu.Length - 2];
            Array.Copy(pdu, 2, data, 0, data.Length);
            return ModbusUtility.NetworkBytesToHostUInt16(data);
        }

        public void WriteSingleRegister(byte slaveAddress, ushort registerAddress, ushort value)
        {
            Send(slaveAddress, new byte[] { 6, (byte)(registerAddress >> 8), (byte)registerAddress, (byte)(value >> 8), (byte)value });
        }

        public void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data)
        {
            RegisterCollection registers = new RegisterCollection(data);
            byte[] pdu = new byte[6 + registers.ByteCount];
            pdu[0] = 16;
            pdu[1] = (byte)(startAddress >> 8);
            pdu[2] = (byte)startAddress;
            pdu[3] = (byte)(data.Length >> 8);
            pdu[4] = (byte)data.Length;
            pdu[5] = registers.ByteCount;
            registers.NetworkBytes.CopyTo(pdu, 6);
            Send(slaveAddress, pdu);
        }

        private byte[] Send(byte slaveAddress, byte[] pdu)
        {
            IModbusMessage request = new ModbusMessage(slaveAddress, pdu);
            request.TransactionId = (ushort)Interlocked.Increment(ref _lastTransactionId);
            return _transport.UnicastMessage(request).ProtocolDataUnit;
        }
    }

    /// <summary>
    /// Modbus TCP master over a connected TcpClient.
    /// </summary>
    public class ModbusIpMaster : ModbusMaster
    {
        protected ModbusIpMaster(TcpClient tcpClient)
            : base(new ModbusIpTransport(new TcpStreamAdapter(tcpClient.GetStream())))
        {
        }

        public static ModbusIpMaster CreateTcp(TcpClient tcpClient)
        {
            return new ModbusIpMaster(tcpClient);
        }
    }

    public interface IModbusSerialMaster
    {
        ModbusTransport Transport { get; }
        ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
        void WriteSingleRegister(byte slaveAddress, ushort registerAddress, ushort value);
        void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data);
    }

    /// <summary>
    /// Modbus RTU master over an open SerialPort.
    /// </summary>
    public class ModbusSerialMaster : ModbusMaster, IModbusSerialMaster
    {
        private ModbusSerialMaster(ModbusTransport transport)
            : base(transport)
        {
        }

        public static ModbusSerialMaster CreateRtu(SerialPort serialPort)
        {
            return new ModbusSerialMaster(new ModbusRtuTransport(new CommPortAdapter(serialPort)));
        }
    }

    /// <summary>
    /// A slave answers requests for its unit id from its DataStore, where a register address is
    /// the index into HoldingRegisters.
    /// </summary>
    public abstract class ModbusSlave
    {
        private readonly ModbusTransport _transport;

        protected ModbusSlave(byte unitID, ModbusTransport transport)
        {
            UnitID = unitID;
            _transport = transport;
            DataStore = DataStoreFactory.CreateDefaultDataStore();
        }

        public byte UnitID { get; set; }

        public DataStore DataStore { get; set; }

        public ModbusTransport Transport
        {
            get { return _transport; }
        }

        public abstract void Listen();

        /// <summary>
        /// Function codes 3, 6 and 16; any other gets exception 1 (illegal function), an address
        /// outside the registers exception 2 (illegal data address).
        /// </summary>
        internal IModbusMessage ApplyRequest(IModbusMessage request)
        {
            byte[] pdu = request.ProtocolDataUnit;
            RegisterCollection registers = DataStore.HoldingRegisters;
            int start = pdu.Length >= 5 ? (pdu[1] << 8) | pdu[2] : 0;
            int value = pdu.Length >= 5 ? (pdu[3] << 8) | pdu[4] : 0;
            byte[] reply;
            switch (request.FunctionCode)
            {
                case 3:
                    if (start + value > registers.Count)
                        return ExceptionReply(request, 2);
                    RegisterCollection read = new RegisterCollection();
                    for (int i = 0; i < value; i++)
                        read.Add(registers[start + i]);
                    reply = new byte[2 + read.ByteCount];
                    reply[0] = 3;
                    reply[1] = read.ByteCount;
                    read.NetworkBytes.CopyTo(reply, 2);
                    break;
                case 6:
                    if (start >= registers.Count)
                        return ExceptionReply(request, 2);
                    registers[start] = (ushort)value;
                    reply = pdu;
                    break;
                case 16:
                    if (start + value > registers.Count)
                        return ExceptionReply(request, 2);
                    byte[] values = new byte[value * 2];
                    Array.Copy(pdu, 6, values, 0, values.Length);
                    ushort[] written = ModbusUtility.NetworkBytesToHostUInt16(values);
                    for (int i = 0; i < written.Length; i++)
                        registers[start + i] = written[i];
                    reply = new byte[5];
                    Array.Copy(pdu, reply, 5);
                    break;
                default:
                    return ExceptionReply(request, 1);
            }
            return Reply(request, reply);
        }

        private static IModbusMessage ExceptionReply(IModbusMessage request, byte code)
        {
            return Reply(request, new byte[] { (byte)(request.FunctionCode | 0x80), code });
        }

        private static IModbusMessage Reply(IModbusMessage request, byte[] pdu)
        {
            IModbusMessage reply = new ModbusMessage(request.SlaveAddress, pdu);
            reply.TransactionId = request.TransactionId;
            return reply;
        }
    }
}
