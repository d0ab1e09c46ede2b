/*
 * Acts as a Modbus TCP client that keeps one TcpClient and reads or writes holding registers at
 * unit 250 on a given address and port. Each ReadRegisters or WriteRegisters call restarts a
 * shared Stopwatch. It then calls BeginTransaction to reuse or reopen the connection and build a
 * fresh master over it, and packs the outcome into a TransactionResult. Any result other than
 * success calls Reset, which drops the master and closes the socket so the next call reconnects.
 * The client, master and stopwatch are plain fields with no lock around a whole transaction, so
 * concurrent calls on one instance share them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;
using Modbus.Device;

namespace Modbus
{
    /// Programming library for MODBUS TCP/IP protocol
    ///  based on ModBus from code.google.com/modbus.
    ///  Modified and reduced to a client only, make
    /// a single connection, and get rid of weird 
    /// locks freezing applications.
    ///
    /// Uses System.Net.Sockets.NetworkStream for
    /// the stream adapting.
    /// 
    public class ModbusTCPMasterBrasaTec
    {
        /// <summary>
        /// Null while no connection is open; BeginTransaction creates it, and CloseConnection or
        /// Reset set it back to null.
        /// </summary>
        private TcpClient _client=null;
        /// <summary>
        /// Rebuilt over _client by every successful BeginTransaction.
        /// </summary>
        private ModbusIpMasterBrasaTec _master=null;
        /// <summary>
        /// Each transaction resets and starts it before connecting, so ElapsedMilliseconds covers
        /// the connect as well as the request.
        /// </summary>
        private Stopwatch _msgtimer=new Stopwatch();

        private bool _auto_socket_disconnect = true;
        /// <summary>
        /// Port and IP hold the last target; BeginTransaction compares them with the requested
        /// target to decide whether to reconnect.
        /// </summary>
        private int _port = 2005;
        private string _ip="192.168.0.200";
        private int _send_timeout = 3000;
        private int _receive_timeout = 3000;

        public ModbusTCPMasterBrasaTec()
        {

        }

        #region Properties
        /// \brief AutoSocketDisconnect
        /// 
        /// Does Socket automatically disconnect when transaction is over?
        /// 
        public bool AutoSocketDisconnect
        {
            get
            {
                return _auto_socket_disconnect;
            }
            set
            {
                _auto_socket_disconnect = value;
            }
        }

        /// <summary>
        /// Read-only here; BeginTransaction stores each call's target port in _port.
        /// </summary>
        public int Port
        {
            get
            {
                return _port;
            }
        }

        public string IP
        {
            get
            {
                return _ip;
            }
            set
            {
                _ip = value;
            }
        }

        public int SendTimeout
        {
            get
            {
                return _send_timeout;
            }
            set
            {
                _send_timeout = value;
            }
        }
        public int ReceiveTimeout
        {
            get
            {
                return _receive_timeout;
            }
            set
            {
                _receive_timeout = value;
            }
        }
        #endregion
          
        #region Class Methods
        public void CloseConnection()
        {
            try
            {
                // When _client is already null, lock throws ArgumentNullException, which the empty
                // catch swallows, so the call does nothing.
                lock (_client)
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
        /// Reads Count holding registers from Offset; a connect failure or any exception becomes a
        /// non-success code carrying the elapsed time and, for exceptions, the exception text.
        /// </summary>
        public TransactionResult ReadRegisters(int MessageID, int Offset, int Count, string IPAddress, int Port)
        {
            TransactionResult ret = new TransactionResult();
            _msgtimer.Reset();
            _msgtimer.Start();
            if (BeginTransaction(IPAddress, Port))
            {
                try
                {
                    ushort[] registers = _master.ReadHoldingRegisters(250, (ushort)(Offset), (ushort)Count);
                    _msgtimer.Stop();
                    ret = new TransactionResult(RX_CODE.success, _msgtimer.ElapsedMilliseconds, registers, "", MessageID, MBFunctions.ReadHoldingRegisters, CommunicationsMedia.Ethernet);
                }
                catch (Exception e)
                {
                    _msgtimer.Stop();
                    ret = new TransactionResult(RX_CODE.socket_error, _msgtimer.ElapsedMilliseconds, null, e.ToString(), MessageID, MBFunctions.ReadHoldingRegisters, CommunicationsMedia.Ethernet);
                }
                finally
                {
                    EndTransaction();
                }
            }
            else
            {
                _msgtimer.Stop();
                ret = new TransactionResult(RX_CODE.socket_unable_to_connect, _msgtimer.ElapsedMilliseconds, null, "ModbusTCPMaster::BeginTransaction() failed", MessageID, MBFunctions.ReadHoldingRegisters, CommunicationsMedia.Ethernet);
            }
            // Dropping the connection on failure makes the next call start from a new socket.
            if (ret.code != RX_CODE.success) Reset();
            return ret;
        }
        /// <summary>
        /// One value goes out as a single-register write, two or more as one multiple-register
        /// write; an empty list returns invalid_write_count without sending.
        /// </summary>
        public TransactionResult WriteRegisters(int MessageID, int Offset, List<short> Data, string IPAddress, int Port)
        {
            TransactionResult ret=new TransactionResult();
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
                            _master.WriteSingleRegister(250, (ushort)(Offset), (ushort)Data[0]);
                        }
                        else
                        {
                            ushort[] payload = new ushort[Data.Count];
                            // The short-to-ushort cast keeps the bit pattern in an unchecked
                            // context, so -1 is sent as 65535.
                            for(int i=0;i<Data.Count;i++) payload[i] = (ushort)Data[i];
                            _master.WriteMultipleRegisters(250, (ushort)(Offset), payload);
                        }
                        _msgtimer.Stop();
                        // Every result from this method is tagged WriteSingleRegister, whichever
                        // write path ran.
                        ret = new TransactionResult(RX_CODE.success, _msgtimer.ElapsedMilliseconds, new ushort[] { }, "", MessageID, MBFunctions.WriteSingleRegister, CommunicationsMedia.Ethernet);
                    }
                    catch (Exception e)
                    {
                        _msgtimer.Stop();
                        ret = new TransactionResult(RX_CODE.socket_error, _msgtimer.ElapsedMilliseconds, null, e.ToString(), MessageID, MBFunctions.WriteSingleRegister, CommunicationsMedia.Ethernet);
                    }
                    finally
                    {
                        EndTransaction();
                    }
                }
                else
                {
                    _msgtimer.Stop();
                    // For example, an empty list at offset 10 gives the message "Offset:10
                    // Count:0".
                    ret = new TransactionResult(RX_CODE.invalid_write_count, _msgtimer.ElapsedMilliseconds, null, "Offset:" + Offset.ToString() + " Count:" + Data.Count.ToString(), MessageID, MBFunctions.WriteSingleRegister, CommunicationsMedia.Ethernet);
                }
            }
            else
            {
                _msgtimer.Stop();
                ret = new TransactionResult(RX_CODE.socket_unable_to_connect, _msgtimer.ElapsedMilliseconds, null, "ModbusTCPMaster::BeginTransaction() failed", MessageID, MBFunctions.WriteSingleRegister, CommunicationsMedia.Ethernet);
            }
            // This also covers the empty-write case, whose connection BeginTransaction had already
            // opened.
            if (ret.code != RX_CODE.success) Reset();                                                                      
            return ret;
        }
        #endregion

        #region Utility Methods

        /// <summary>
        /// Returns true once a connected client and a new master exist for the target. Any
        /// exception from building the client, parsing the address or connecting is swallowed and
        /// yields false.
        /// </summary>
        private bool BeginTransaction(string TargetIP, int TargetPort)
        {
            bool ret=false;
            bool new_connect=false;
            try
            {
                if (_client == null)
                {
                    new_connect = true;
                    _client = new TcpClient();
                    if(IP!=TargetIP) IP=TargetIP;
                }
                else
                {
                    // A changed address or port closes the old socket and opens a new one; the
                    // same target reuses it.
                    if (IP != TargetIP || Port != TargetPort)
                    {
                        CloseConnection();
                        new_connect = true;
                        _client = new TcpClient();
                        IP = TargetIP;
                    }
                }
                // Recorded after the comparison, so the next call compares against this target.
                _port = TargetPort;
                _client.SendTimeout = SendTimeout;
                _client.ReceiveTimeout = ReceiveTimeout;
                // Also reconnects when a reused socket no longer reports itself connected.
                if (new_connect || !_client.Client.Connected)
                {
                    // IPAddress.Parse accepts only a literal address, so a host name throws
                    // FormatException and the method returns false.
                    _client.Connect(IPAddress.Parse(IP), Port);
                }

                // A new master is built on every transaction, even over a reused socket.
                _master = ModbusIpMasterBrasaTec.CreateTcp(_client);

                // With zero retries, one failed request goes straight to the caller's catch and
                // then to Reset.
                _master.Transport.Retries = 0;   //don't have to do retries

                ret = true;
            }
            catch
            {
            }
            return ret;
        }

        private void EndTransaction()
        {
        }
        public void DisconnectSocket()
        {
            CloseConnection();
        }
        /// <summary>
        /// Relies on _client being non-null, which holds after BeginTransaction because it assigns
        /// a TcpClient before any step that can fail.
        /// </summary>
        private void Reset()
        {
            if (_master != null) _master = null;
            if (_client.Client !=null)
            {
                _client.Client.Close();
                _client = null;
            }
        }
        #endregion
    }
}
