using System;
using System.Collections.Generic;
using System.Threading;
using Modbus;
using BrasaTec.Messaging.Queue;

namespace BrasaTec.IO
{
    /// <summary>
    /// Outcome of one serial transaction, handed to BrasaTecPort.MessageDone.
    /// </summary>
    public class BrasaTecPortResult : BrasaTecMBTCPResult
    {
        public BrasaTecPortResult(RX_CODE code, int tt, List<short> d, string m) : base(code, tt, d, m) { }
    }

    /// <summary>
    /// Queued Modbus RTU link of DeviceInterface. SendData runs the request on the thread pool
    /// through ModbusMasterRTU and hands the outcome to MessageDone.
    /// </summary>
    public class BrasaTecPort
    {
        public delegate void TransactionComplete(BrasaTecPortResult spr);
        public event TransactionComplete MessageDone;

        private ModbusMasterRTU _master = new ModbusMasterRTU();
        private string _port = "COM1";
        private int _baud = 19200;

        public BrasaTecPort()
        {
        }

        public void SetPortBaud(string port, int baud)
        {
            _port = port;
            _baud = baud;
        }

        /// <summary>
        /// The message gives the unit address (_addr), offset, count and, for a write, the data.
        /// </summary>
        public void SendData(MBFunctions function, BrasaTecMessage msg, int timeout)
        {
            ThreadPool.QueueUserWorkItem(delegate { DoTransaction(function, msg, timeout); });
        }

        private void DoTransaction(MBFunctions function, BrasaTecMessage msg, int timeout)
        {
            TransactionResult tr;
            if (function == MBFunctions.Read3)
                tr = _master.ReadRegisters(msg.ID, msg._offset, msg._count, _port, _baud, (short)msg._addr, (int)function, timeout);
            else
                tr = _master.WriteRegisters(msg.ID, msg._offset, msg._data, _port, _baud, (short)msg._addr, (int)function, timeout);

            BrasaTecPortResult result = new BrasaTecPortResult(tr.code, (int)tr.transaction_time, new List<short>(), tr.message);
            if (tr.code == RX_CODE.success && function == MBFunctions.Read3)
            {
                // A read replaces the message's data with the registers read.
                msg._data.Clear();
                foreach (ushort word in tr.data)
                    msg._data.Add((short)word);
                result.data = msg._data;
            }
            result._smsg = msg;

            TransactionComplete handler = MessageDone;
            if (handler != null)
                handler(result);
        }

        public void Dispose()
        {
            _master.Dispose();
        }
    }
}
