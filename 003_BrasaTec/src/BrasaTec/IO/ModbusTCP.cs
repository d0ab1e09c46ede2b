using System;
using System.Collections.Generic;
using System.Threading;
using Modbus;
using BrasaTec.Messaging.Queue;

namespace BrasaTec.IO
{
    /// <summary>
    /// Queued Modbus TCP link of DeviceInterface. SendData runs the request on the thread pool
    /// through ModbusTCPMaster (port 502), or ModbusTCPMasterBrasaTec for an extended read, and
    /// hands the outcome to MessageDone.
    /// </summary>
    public class ModbusTCP
    {
        /// <summary>
        /// Offsets from here on name extended functions, not registers; the register is the offset
        /// less this value.
        /// </summary>
        public const int EXTENDED_MB_OFFSET = 1000000;

        public delegate void TransactionComplete(BrasaTecMBTCPResult spr);
        public event TransactionComplete MessageDone;

        private ModbusTCPMaster _master = new ModbusTCPMaster();
        private ModbusTCPMasterBrasaTec _extended = new ModbusTCPMasterBrasaTec();
        private string _ip;
        private bool _auto_disconnect = true;
        private long _bytes = 0;
        private long _requests = 0;

        /// <summary>
        /// The masters address unit 250, as the instruments answer.
        /// </summary>
        public ModbusTCP(string ip, int unit)
        {
            _ip = ip;
        }

        /// <summary>
        /// The message gives the address (_tcp_addr, else the constructor's), offset, count and,
        /// for a write, the data.
        /// </summary>
        public void SendData(MBFunctions function, BrasaTecMessage msg, int timeout)
        {
            _master.SendTimeout = _master.ReceiveTimeout = timeout;
            _extended.SendTimeout = _extended.ReceiveTimeout = timeout;
            ThreadPool.QueueUserWorkItem(delegate { DoTransaction(function, msg); });
        }

        private void DoTransaction(MBFunctions function, BrasaTecMessage msg)
        {
            string ip = String.IsNullOrEmpty(msg._tcp_addr) ? _ip : msg._tcp_addr;
            TransactionResult tr;
            if (function == MBFunctions.BrasaTecReadExtended)
                tr = _extended.ReadRegisters(msg.ID, msg._offset - EXTENDED_MB_OFFSET, msg._count, ip, _extended.Port);
            else if (function == MBFunctions.Read3)
                tr = _master.ReadRegisters(msg.ID, msg._offset, msg._count, ip, _master.Port);
            else
                tr = _master.WriteRegisters(msg.ID, msg._offset, msg._data, ip, _master.Port);

            BrasaTecMBTCPResult result = new BrasaTecMBTCPResult(tr.code, (int)tr.transaction_time, new List<short>(), tr.message);
            if (tr.code == RX_CODE.success && function != MBFunctions.Write && function != MBFunctions.WriteMulti)
            {
                // A read replaces the message's data with the registers read.
                msg._data.Clear();
                foreach (ushort word in tr.data)
                    msg._data.Add((short)word);
                result.data = msg._data;
            }
            result._smsg = msg;
            Interlocked.Increment(ref _requests);
            Interlocked.Add(ref _bytes, 2 * (tr.code == RX_CODE.success ? msg._data.Count : 0));
            if (_auto_disconnect)
                DisconnectSocket();

            TransactionComplete handler = MessageDone;
            if (handler != null)
                handler(result);
        }

        /// <summary>
        /// The socket is closed after every transaction.
        /// </summary>
        public void AutoSocketDisconnect()
        {
            _auto_disconnect = true;
        }

        /// <summary>
        /// The socket stays open until DisconnectSocket.
        /// </summary>
        public void ManualSocketDisconnect()
        {
            _auto_disconnect = false;
        }

        public void DisconnectSocket()
        {
            _master.DisconnectSocket();
            _extended.DisconnectSocket();
        }

        public void Dispose()
        {
            DisconnectSocket();
        }

        /// <summary>
        /// Data bytes moved by successful transactions since the last reset.
        /// </summary>
        public long BytesProcessed()
        {
            return Interlocked.Read(ref _bytes);
        }

        /// <summary>
        /// Returns the count before the reset.
        /// </summary>
        public long ResetBytesProcessed()
        {
            return Interlocked.Exchange(ref _bytes, 0);
        }

        public long RequestsProcessed()
        {
            return Interlocked.Read(ref _requests);
        }

        public long ResetRequestsProcessed()
        {
            return Interlocked.Exchange(ref _requests, 0);
        }
    }
}
