// A replacement of the NModbus 1.x library's transports (ModbusTransport, the TCP, RTU and ASCII
// framings, CommPortAdapter), written for this project: only what its Modbus files use.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using Modbus.Message;
using Modbus.Utility;

namespace Modbus.IO
{
    /// <summary>
    /// Frames messages on a link. A master sends through UnicastMessage, which tries Retries more
    /// times after a timeout or a broken frame; an exception reply throws SlaveException at once.
    /// </summary>
    public abstract class ModbusTransport
    {
        private int _retries = 3;

        internal ModbusTransport()
        {
        }

        public int Retries
        {
            get { return _retries; }
            set { _retries = value; }
        }

        /// <summary>
        /// Reads one request and returns its unit id and PDU.
        /// </summary>
        public abstract byte[] ReadRequest();

        public abstract void Write(IModbusMessage message);

        internal abstract IModbusMessage ReadResponse(IModbusMessage request);

        internal IModbusMessage UnicastMessage(IModbusMessage request)
        {
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    Write(request);
                    IModbusMessage response = ReadResponse(request);
                    if (response.FunctionCode == (request.FunctionCode | 0x80))
                        throw new SlaveException(response.FunctionCode, response.ProtocolDataUnit[1]);
                    if (response.FunctionCode != request.FunctionCode || response.SlaveAddress != request.SlaveAddress)
                        throw new IOException(String.Format("Reply from unit {0} with function code {1} does not match the request.", response.SlaveAddress, response.FunctionCode));
                    return response;
                }
                catch (Exception e)
                {
                    if (attempt >= Retries || !(e is IOException || e is TimeoutException))
                        throw;
                }
            }
        }

        /// <summary>
        /// Length of the rest of a serial PDU, from its function code and the byte after it.
        /// </summary>
        internal static int RemainingPduLength(byte functionCode, byte next, bool isRequest)
        {
            if ((functionCode & 0x80) != 0)
                return 0;
            switch (functionCode)
            {
                case 3: return isRequest ? 3 : next;
                case 6: return 3;
                case 16: return isRequest ? 4 : 3;
            }
            throw new IOException("Unsupported function code " + functionCode + ".");
        }
    }

    /// <summary>
    /// Modbus TCP: MBAP header (transaction id, protocol 0, length, unit id) before the PDU.
    /// </summary>
    public class ModbusIpTransport : ModbusTransport
    {
        private readonly TcpStreamAdapter _stream;

        internal ModbusIpTransport(TcpStreamAdapter stream)
        {
            _stream = stream;
        }

        public override void Write(IModbusMessage message)
        {
            byte[] pdu = message.ProtocolDataUnit;
            byte[] frame = new byte[7 + pdu.Length];
            frame[0] = (byte)(message.TransactionId >> 8);
            frame[1] = (byte)message.TransactionId;
            frame[4] = (byte)((pdu.Length + 1) >> 8);
            frame[5] = (byte)(pdu.Length + 1);
            frame[6] = message.SlaveAddress;
            pdu.CopyTo(frame, 7);
            _stream.Write(frame, 0, frame.Length);
        }

        public override byte[] ReadRequest()
        {
            ushort transactionId;
            return ReadFrame(out transactionId);
        }

        internal override IModbusMessage ReadResponse(IModbusMessage request)
        {
            ushort transactionId;
            IModbusMessage response = ModbusMessageFactory.CreateModbusRequest(ReadFrame(out transactionId));
            if (transactionId != request.TransactionId)
                throw new IOException(String.Format("Reply has transaction id {0}, the request had {1}.", transactionId, request.TransactionId));
            return response;
        }

        private byte[] ReadFrame(out ushort transactionId)
        {
            byte[] header = ReadBytes(6);
            transactionId = (ushort)((header[0] << 8) | header[1]);
            int length = (header[4] << 8) | header[5];
            if (length < 2)
                throw new IOException("MBAP length " + length + " is too short.");
            return ReadBytes(length);
        }

        private byte[] ReadBytes(int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0; read < count; )
            {
                int n = _stream.Read(buffer, read, count - read);
                if (n == 0)
                    throw new IOException("The connection was closed.");
                read += n;
            }
            return buffer;
        }
    }

    /// <summary>
    /// Modbus RTU: unit id, PDU and CRC16 (low byte first).
    /// </summary>
    public class ModbusRtuTransport : ModbusTransport
    {
        private readonly CommPortAdapter _port;

        public ModbusRtuTransport(CommPortAdapter port)
        {
            _port = port;
        }

        public override void Write(IModbusMessage message)
        {
            byte[] pdu = message.ProtocolDataUnit;
            byte[] frame = new byte[pdu.Length + 3];
            frame[0] = message.SlaveAddress;
            pdu.CopyTo(frame, 1);
            ModbusUtility.CalculateCrc(frame, frame.Length - 2).CopyTo(frame, frame.Length - 2);
            _port.Write(frame, 0, frame.Length);
        }

        public override byte[] ReadRequest()
        {
            return ReadFrame(true);
        }

        internal override IModbusMessage ReadResponse(IModbusMessage request)
        {
            return ModbusMessageFactory.CreateModbusRequest(ReadFrame(false));
        }

        /// <summary>
        /// Reads a frame whose length follows from its function code, checks the CRC and returns
        /// it without the CRC.
        /// </summary>
        private byte[] ReadFrame(bool isRequest)
        {
            List<byte> frame = new List<byte>(_port.ReadBytes(3));
            frame.AddRange(_port.ReadBytes(RemainingPduLength(frame[1], frame[2], isRequest)));
            // A write-multiple request ends its header with the byte count of the values.
            if (isRequest && frame[1] == 16)
                frame.AddRange(_port.ReadBytes(frame[frame.Count - 1]));
            byte[] crc = ModbusUtility.CalculateCrc(frame.ToArray(), frame.Count);
            byte[] received = _port.ReadBytes(2);
            if (crc[0] != received[0] || crc[1] != received[1])
                throw new IOException("CRC check failed.");
            return frame.ToArray();
        }
    }

    /// <summary>
    /// Modbus ASCII: ':' then unit id, PDU and LRC in hex, then CR LF.
    /// </summary>
    public class ModbusAsciiTransport : ModbusTransport
    {
        private readonly CommPortAdapter _port;

        public ModbusAsciiTransport(CommPortAdapter port)
        {
            _port = port;
        }

        public override void Write(IModbusMessage message)
        {
            byte[] frame = new byte[message.ProtocolDataUnit.Length + 1];
            frame[0] = message.SlaveAddress;
            message.ProtocolDataUnit.CopyTo(frame, 1);
            string text = ":" + BitConverter.ToString(frame).Replace("-", "") + ModbusUtility.CalculateLrc(frame).ToString("X2") + "\r\n";
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            _port.Write(bytes, 0, bytes.Length);
        }

        public override byte[] ReadRequest()
        {
            return ReadFrame();
        }

        internal override IModbusMessage ReadResponse(IModbusMessage request)
        {
            return ModbusMessageFactory.CreateModbusRequest(ReadFrame());
        }

        private byte[] ReadFrame()
        {
            StringBuilder line = new StringBuilder();
            while (!line.ToString().EndsWith("\r\n"))
                line.Append((char)_port.ReadBytes(1)[0]);
            string text = line.ToString().Trim();
            if (!text.StartsWith(":") || text.Length < 7 || text.Length % 2 == 0)
                throw new IOException("Malformed ASCII frame.");

            byte[] frame = new byte[(text.Length - 1) / 2];
            for (int i = 0; i < frame.Length; i++)
                frame[i] = Convert.ToByte(text.Substring(1 + 2 * i, 2), 16);
            byte[] body = new byte[frame.Length - 1];
            Array.Copy(frame, body, body.Length);
            if (ModbusUtility.CalculateLrc(body) != frame[frame.Length - 1])
                throw new IOException("LRC check failed.");
            return body;
        }
    }

    /// <summary>
    /// The serial port as the serial transports use it. A read past ReadTimeout throws
    /// TimeoutException.
    /// </summary>
    public class CommPortAdapter
    {
        private readonly SerialPort _serialPort;

        public CommPortAdapter(SerialPort serialPort)
        {
            _serialPort = serialPort;
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            _serialPort.Write(buffer, offset, count);
        }

        internal byte[] ReadBytes(int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0; read < count; )
                read += _serialPort.Read(buffer, read, count - read);
            return buffer;
        }
    }
}
