/*
 * Reads and writes Modbus holding registers over TCP, keeping one TcpClient open between calls and
 * reconnecting when the requested target changes. Each public transaction restarts a stopwatch,
 * calls BeginTransaction to open or reuse the connection and build a fresh master over it, runs
 * the request, and packs the outcome with its elapsed milliseconds into a TransactionResult.
 * Exceptions are caught and turned into result codes instead of being thrown. Any non-success
 * result then calls Reset, which drops the master and socket so the next call reconnects. The IP
 * and Port properties hold the target of the current connection and are overwritten by
 * BeginTransaction.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Net.Sockets;
using System.Net;
using System.Diagnostics;
using System.Windows.Forms;

namespace Modbus
{
    public class ModbusTCPMaster
    {
        /// <summary>
        /// The single connection shared by all calls; null means none is open, and BeginTransaction
        /// creates one on demand.
        /// </summary>
        private TcpClient _client = null;
        /// <summary>
        /// Rebuilt over _client on every successful BeginTransaction and cleared by Reset, so it is
        /// never reused across connections.
        /// </summary>
        private Modbus.Device.ModbusIpMaster _master = null;
        /// <summary>
        /// Shared by both transactions; Reset followed by Start makes the elapsed time cover only
        /// the current call, including any connect.
        /// </summary>
        private Stopwatch _msgtimer = new Stopwatch();

        private bool _auto_socket_disconnect = true;
        /// <summary>
        /// 502 is the standard Modbus TCP port; BeginTransaction replaces it with each call's
        /// target port.
        /// </summary>
        private int _port = 502;
        private string _ip = "192.168.0.200";
        /// <summary>
        /// Milliseconds; copied onto the client at the start of each transaction, so a change takes
        /// effect on the next call.
        /// </summary>
        private int _send_timeout = 3000;
        private int _receive_timeout = 3000;

        public ModbusTCPMaster()
        {        }

        public Boolean AutoSocketDisconnect
        {
            get { return _auto_socket_disconnect; }
            set { _auto_socket_disconnect = value; }
        }

        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }

        public string IP
        {
            get { return _ip; }
            set { _ip = value; }
        }

        public int SendTimeout
        {
            get { return _send_timeout; }
            set { _send_timeout = value; }
        }

        public int ReceiveTimeout
        {
            get { return _receive_timeout; }
            set { _receive_timeout = value; }
        }

        /// <summary>
        /// Closes the socket and clears _client so the next BeginTransaction opens a new one;
        /// exceptions are swallowed, so a call with no connection returns quietly.
        /// </summary>
        public void CloseConnection()
        {
            try
            {
                lock (_client)//tcp client
                {
                    if (_client != null)
                    {
                        _client.Client.Close();
                        _client = null;
                    }
                }
            }
            catch { }
        }
        public void Dispose()
        {
            CloseConnection();
        }
        /// <summary>
        /// Offset and Count are cast to ushort without range checks, so an Offset of 65536 is sent
        /// as 0.
        /// </summary>
        public TransactionResult ReadRegisters(int MessageID, int Offset, int Count, string IPAddress, int Port)
        {
            TransactionResult _rslt = new TransactionResult();
            _msgtimer.Reset();
            _msgtimer.Start();
            if (BeginTransaction(IPAddress, Port))
            {
                try
                {
                    // The timer stops after the read, so elapsed covers the connection and the
                    // exchange.
                    ushort[] registers = _master.ReadHoldingRegisters(250, (ushort)Offset, (ushort)Count);
                    _msgtimer.Stop();
                    _rslt = new TransactionResult(
                        code: RX_CODE.success,
                        elapsed: _msgtimer.ElapsedMilliseconds,
                        registers: registers,
                        ErrorText: String.Empty,
                        msgid: MessageID,
                        fun: MBFunctions.READ_HOLDING_REGISTERS,
                        media: CommunicationsMedia.Ethernet);
                }
                catch (Exception ex)
                {
                    _msgtimer.Stop();
                    _rslt = new TransactionResult(
                        code: RX_CODE.socket_error,
                        elapsed: _msgtimer.ElapsedMilliseconds,
                        registers: null,
                        ErrorText: ex.ToString(),
                        msgid: MessageID,
                        fun: MBFunctions.READ_HOLDING_REGISTERS,
                        media: CommunicationsMedia.Ethernet);
                }
                finally
                {
                    EndTransaction();
                }
            }
            else
            {
                _msgtimer.Stop();
                _rslt = new TransactionResult(
                    code: RX_CODE.socket_unable_to_connect,
                    elapsed: _msgtimer.ElapsedMilliseconds,
                    registers: null,
                    ErrorText: "ModbusTCPMaster::BeginTransaction() failed",
                    msgid: MessageID,
                    fun: MBFunctions.READ_HOLDING_REGISTERS,
                    media: CommunicationsMedia.Ethernet);
            }

            // After a failure the connection is discarded rather than reused, so the next call
            // starts from a new socket.
            if (_rslt.code != RX_CODE.success)
                Reset();

            return _rslt;
        }

        /// <summary>
        /// An empty Data list yields invalid_write_count without sending anything, though the
        /// connection has already been opened. One value is sent with a single-register write and
        /// several with a multiple-register write, but both are reported as
        /// MULTIPLE_WRITE_REGISTERS. Success carries an empty register array, not null.
        /// </summary>
        public TransactionResult WriteRegisters(int MessageID, int Offset, List<Int16> Data, string IPAddress, int Port)
        {
            TransactionResult _rslt = new TransactionResult();
            _msgtimer.Reset();
            _msgtimer.Start();
            if (BeginTransaction(IPAddress, Port))
            {
                if (Data.Count > 0)
                {
                    try
                    {
                        if (Data.Count == 1)
                        {
                            _master.WriteSingleRegister(250, (ushort)Offset, (ushort)Data[0]);
                        }
                        else
                        {
                            ushort[] TransferData = new ushort[Data.Count];
                            for (int idx = 0; idx < Data.Count; idx++)
                                TransferData[idx] = (ushort)(Data[idx]);

                            _master.WriteMultipleRegisters(250, (ushort)Offset, TransferData);
                        }
                        _msgtimer.Stop();
                        _rslt = new TransactionResult(
                            code: RX_CODE.success,
                            elapsed: _msgtimer.ElapsedMilliseconds,
                            registers: new ushort[0],
                            ErrorText: String.Empty,
                            msgid: MessageID,
                            fun: MBFunctions.MULTIPLE_WRITE_REGISTERS,
                            media: CommunicationsMedia.Ethernet);
                    }
                    catch (Exception ex)
                    {
                        _msgtimer.Stop();
                        _rslt = new TransactionResult(
                            code: RX_CODE.socket_error,
                            elapsed: _msgtimer.ElapsedMilliseconds,
                            registers: null,
                            ErrorText: ex.ToString(),
                            msgid: MessageID,
                            fun: MBFunctions.MULTIPLE_WRITE_REGISTERS,
                            media: CommunicationsMedia.Ethernet);
                    }
                    finally
                    {
                        EndTransaction();
                    }
                }
                else
                {
                    _msgtimer.Stop();
                    _rslt = new TransactionResult(
                        code: RX_CODE.invalid_write_count,
                        elapsed: _msgtimer.ElapsedMilliseconds,
                        registers: null,
                        ErrorText: "Offset:" + Offset.ToString() + " Count:" + Data.Count.ToString(),
                        msgid: MessageID,
                        fun: MBFunctions.MULTIPLE_WRITE_REGISTERS,
                        media: CommunicationsMedia.Ethernet);
                }
            }
            else
            {
                _msgtimer.Stop();
                _rslt = new TransactionResult(
                            code: RX_CODE.socket_unable_to_connect,
                            elapsed: _msgtimer.ElapsedMilliseconds,
                            registers: null,
                            ErrorText: "ModbusTCPMaster::BeginTransaction() failed",
                            msgid: MessageID,
                            fun: MBFunctions.MULTIPLE_WRITE_REGISTERS,
                            media: CommunicationsMedia.Ethernet);
            }

            if (_rslt.code != RX_CODE.success)
                Reset();

            return _rslt;
        }

        /// <summary>
        /// Returns true once a socket to TargetIP:TargetPort is connected and _master wraps it. A
        /// new client is built when none exists or the target differs from IP and Port; otherwise
        /// the existing client is reused and reconnected only if it reports not connected. Any
        /// exception, such as IPAddress.Parse rejecting TargetIP or a refused connect, makes it
        /// return false.
        /// </summary>
        private bool BeginTransaction(string TargetIP, int TargetPort)
        {
            Boolean _rslt = false;
            Boolean _NewConnection = false;

            try
            {
                if (_client == null)
                {
                    _NewConnection = true;
                    _client = new TcpClient();
                    if (Port != TargetPort)
                        Port = TargetPort;
                    if (IP != TargetIP)
                        IP = TargetIP;
                }
                else
                {
                    // Changing target closes the old socket first, so one instance talks to only
                    // one device at a time.
                    if (Port != TargetPort || IP != TargetIP)
                    {
                        CloseConnection();
                        _NewConnection = true;
                        _client = new TcpClient();
                        Port = TargetPort;
                        IP = TargetIP;
                    }
                }

                // Timeouts are applied to new and reused clients alike.
                _client.SendTimeout = SendTimeout;
                _client.ReceiveTimeout = ReceiveTimeout;

                if (_NewConnection || !_client.Client.Connected)
                {
                    _client.Connect(IPAddress.Parse(IP), Port);
                }
                _master = Modbus.Device.ModbusIpMaster.CreateTcp(_client);
                // With no retries, a failed request reaches the caller's catch at once and is
                // reported as socket_error.
                _master.Transport.Retries = 0;
                _rslt = true;
            }
            catch { }

            return _rslt;
        }
        /// <summary>
        /// Runs in the finally block after each attempted request; its body takes no action, so the
        /// socket stays open whatever AutoSocketDisconnect holds.
        /// </summary>
        private void EndTransaction()
        {
            if (AutoSocketDisconnect)
            {
            }
        }

        /// <summary>
        /// Public way to close the connection between transactions; the next read or write
        /// reconnects.
        /// </summary>
        public void DisconnectSocket()
        {
            CloseConnection();
        }
        /// <summary>
        /// Called only after a non-success result. Clears the master and, when the client still has
        /// a socket, closes it and sets _client to null so BeginTransaction builds a fresh client.
        /// </summary>
        private void Reset()
        {
            if (_master != null)
                _master = null;

            if (_client.Client != null)
            {
                _client.Client.Close();
                _client = null;
            }
        }
    }
}
