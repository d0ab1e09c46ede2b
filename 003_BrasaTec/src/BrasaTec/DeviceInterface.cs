/*
 * Takes request messages from a queue shared with the caller and handles them on one background
 * thread. The thread sends each message on the serial, Modbus TCP or DaldaVex link its command
 * names, after waiting until that link's previous transaction has finished. Each link's completion
 * handler does three things: it records the transaction time or a failure in that link's status,
 * posts the message to the shared receive queue, and releases the link's ManualResetEvent. The
 * averaging and ComsGood methods read those statistics, and Dispose stops the worker before
 * disposing the serial and TCP ports.
 */
using System;
using System.Collections.Generic;
using BrasaTec.Messaging;
using Modbus;
using BrasaTec.IO;
using BrasaTec.Messaging.Queue;
using System.Threading;

namespace BrasaTec
{
    /// <summary>
    /// Per-link statistics: the latest transaction times in sample_ms, with failures stored as
    /// 10000, sample_set as the number of those samples up to ten, a capped run of consecutive
    /// failures, and uti as the last computed average.
    /// </summary>
    public class BrasaTecCommunicationsStatus
    {
        public bool good;
        public double uti;
        public int error_count;
        public int sample_set;
        public Queue<int> sample_ms = new Queue<int>();
    }

    /// <summary>
    /// Runs one background worker that sends queued requests over serial, Modbus TCP or DaldaVex
    /// and records timing and error statistics per link.
    /// </summary>
    public class DeviceInterface
    {
        private BrasaTecPort _mbs = new BrasaTecPort();
        private BrasaTecCommunicationsStatus _serial_status = new BrasaTecCommunicationsStatus();
        /// <summary>
        /// Each link's event starts signalled so its first message goes out without waiting;
        /// sending resets it and the link's completion handler sets it again.
        /// </summary>
        private ManualResetEvent _mre_serial = new ManualResetEvent(true);

        private ModbusTCP _mbtcp = new ModbusTCP("192.168.1.200", 250);
        private BrasaTecCommunicationsStatus _tcp_status = new BrasaTecCommunicationsStatus();
        private ManualResetEvent _mre_tcp = new ManualResetEvent(true);

        private DaldaVex _mbsd = new DaldaVex();
        private BrasaTecCommunicationsStatus _sd_status = new BrasaTecCommunicationsStatus();
        private ManualResetEvent _mre_sd = new ManualResetEvent(true);

        private Queue<BrasaTecMessage> _send_messages = new Queue<BrasaTecMessage>();
        private Queue<BrasaTecMessage> _receive_messages = new Queue<BrasaTecMessage>();

        private Thread _monitor = null;
        private bool _running = true;
        /// <summary>
        /// Milliseconds the worker sleeps after each loop pass, so at most one message leaves the
        /// send queue per pass; SetAccel keeps it within 180 to 1000.
        /// </summary>
        private int _accel = 301;

        public DeviceInterface(ref Queue<BrasaTecMessage> send, ref Queue<BrasaTecMessage> receive)
        {
            _mbs.MessageDone += new BrasaTecPort.TransactionComplete(_mbs_MessageDone);
            _mbtcp.MessageDone += new ModbusTCP.TransactionComplete(_mbtcp_MessageDone);
            _mbsd.MessageDone += new DaldaVex.TransactionComplete(_mbsd_MessageDone);

            // The queues are shared with the caller, who adds requests to send and takes replies
            // from receive, each under a lock on that queue.
            _send_messages = send;
            _receive_messages = receive;

            if (_monitor == null)
            {
                try
                {
                    CreateThread();
                }
                catch (Exception err)
                {
                    Console.WriteLine("DeviceInterface Construction: " + err.Message);
                }
            }
            try
            {
                // Starting the worker and spinning until it is alive means the send queue is being
                // served by the time the constructor returns.
                _monitor.Start();
                while (!_monitor.IsAlive) ;
            }
            catch { }
        }

        public void SetDaldaVexReadMax(short MaximumWordsToRead)
        {
            _mbsd.MaxReadCount = MaximumWordsToRead;
        }

        public void SetDaldaVexWriteMax(short MaximumWordsToWrite)
        {
            _mbsd.MaxWriteCount = MaximumWordsToWrite;
        }

        public void SetMBSerial(string port, int baud)
        {
            _mbs.SetPortBaud(port, baud);
        }

        public void SetAccel(int accel)
        {
            // Values outside 180 to 1000 inclusive are ignored, so SetAccel(150) leaves the
            // interval unchanged.
            if ((accel > 179) && (accel < 1001))
                _accel = accel;
        }

        private void CreateThread()
        {
            _monitor = new Thread(MonitorInterface);
            _monitor.Priority = ThreadPriority.AboveNormal;
            _monitor.Name = "DI";
        }

        /// <summary>
        /// Worker loop: runs until Dispose clears _running, handling at most one queued message per
        /// pass and then sleeping _accel ms.
        /// </summary>
        private void MonitorInterface()
        {
            while (_running)
            {
                try
                {
                    if (_send_messages.Count > 0)
                    {
                        BrasaTecMessage msg;
                        // Only the dequeue is done under the send queue's lock, matching how the
                        // caller adds requests under that same lock.
                        lock (_send_messages) msg = _send_messages.Dequeue();
                        
                        switch (msg.Command)
                        {
                            case MSG.SM_READ_SERIAL:
                                // WaitOne blocks until the previous serial transaction's handler
                                // has set the event, and Reset marks the link busy again; while
                                // blocked, no other queued message is dequeued, whichever link it
                                // is for.
                                _mre_serial.WaitOne();
                                _mre_serial.Reset();
                                _mbs.SendData(MBFunctions.Read3, msg, 557);
                                break;
                            case MSG.SM_READ_ETHERNET:
                                _mre_tcp.WaitOne();
                                _mre_tcp.Reset();

                                // Offsets below EXTENDED_MB_OFFSET use the standard Read3
                                // function; higher offsets use the extended read function.
                                if (msg._offset < ModbusTCP.EXTENDED_MB_OFFSET)
                                    _mbtcp.SendData(MBFunctions.Read3, msg, 10000);
                                else
                                    _mbtcp.SendData(MBFunctions.BrasaTecReadExtended, msg, 10000);

                                break;
                            case MSG.SM_READ_BRASATEC:
                                _mre_sd.WaitOne();
                                _mre_sd.Reset();
                                _mbsd.SendData(SDFN.read, msg, 10001);
                                break;
                            case MSG.SM_WRITE_SERIAL:
                                _mre_serial.WaitOne();
                                _mre_serial.Reset();
                                // A one-word write uses the single-write function, anything longer
                                // the multi-write.
                                if (msg.Count == 1)
                                    _mbs.SendData(MBFunctions.Write, msg, 500);
                                else
                                    _mbs.SendData(MBFunctions.WriteMulti, msg, 500);
                                break;
                            case MSG.SM_WRITE_ETHERNET:
                                _mre_tcp.WaitOne();
                                _mre_tcp.Reset();
                                _mbtcp.SendData(MBFunctions.Write, msg, 10000);
                                break;
                            case MSG.SM_WRITE_BRASATEC:
                                _mre_sd.WaitOne();
                                _mre_sd.Reset();
                                _mbsd.SendData(SDFN.write, msg, 10001);
                                break;
                        }
                    }
                }
                catch (Exception err)
                {
                    // An exception in one pass is logged, and the loop carries on after the usual
                    // sleep.
                    Console.WriteLine("DeviceInterface.Monitor: " + err.Message);
                }
                Thread.Sleep(_accel);
            }            
        }

        /// <summary>
        /// Chooses between ModbusTCP's automatic and manual socket-disconnect modes.
        /// </summary>
        public void TCPAutoDisconnect(bool discon)
        {
            if (discon)
                _mbtcp.AutoSocketDisconnect();
            else
                _mbtcp.ManualSocketDisconnect();
        }

        public void TCPDisconnect()
        {
            _mbtcp.DisconnectSocket();
        }

        public void Dispose()
        {
            // Clearing _running ends the loop after its current pass and sleep, and the spin waits
            // for the thread to exit before the serial and TCP ports are disposed.
            _monitor.Priority = ThreadPriority.Normal;
            _running = false;
            while (_monitor.IsAlive) ;
            _mbs.Dispose();
            _mbtcp.Dispose();
        }

        #region SERIAL
        /// <summary>
        /// Runs when a serial transaction ends. A success resets the consecutive-error count and
        /// records its time. A failure adds one to the count, capped at 1000, and records 10000 ms,
        /// so failures pull the average up.
        /// </summary>
        public void _mbs_MessageDone(BrasaTecPortResult sp_result)
        {
            if (sp_result.result == RX_CODE.success)
            {
                _serial_status.error_count = 0;
                // While fewer than ten samples exist, sample_set counts up; after that the oldest
                // sample is dropped before the new one is added, keeping a window of ten.
                if (_serial_status.sample_set < 10)
                    _serial_status.sample_set += 1;
                else
                    _serial_status.sample_ms.Dequeue();
                _serial_status.sample_ms.Enqueue(sp_result.transaction_time);
            }
            else
            {
                if (_serial_status.error_count < 1000)
                    _serial_status.error_count++;
                if (_serial_status.sample_set < 10)
                    _serial_status.sample_set += 1;
                else
                    _serial_status.sample_ms.Dequeue();
                _serial_status.sample_ms.Enqueue(10000);
            }
            lock (_receive_messages) _receive_messages.Enqueue(sp_result._smsg);
            // The event is set last, so the worker sends the next serial message only after this
            // reply is in the receive queue.
            _mre_serial.Set();
        }

        public double AverageSerialTransaction()
        {
            return AverageTransaction(_serial_status);
        }
        #endregion SERIAL
        #region TCP
        /// <summary>
        /// Same bookkeeping as the serial handler, applied to the TCP link's status and event.
        /// </summary>
        public void _mbtcp_MessageDone(BrasaTecMBTCPResult sp_result)
        {
            if (sp_result.result == RX_CODE.success)
            {
                _tcp_status.error_count = 0;
                if (_tcp_status.sample_set < 10)
                    _tcp_status.sample_set += 1;
                else
                    _tcp_status.sample_ms.Dequeue();
                _tcp_status.sample_ms.Enqueue(sp_result.transaction_time);
            }
            else
            {
                if (_tcp_status.error_count < 1000)
                    _tcp_status.error_count++;
                if (_tcp_status.sample_set < 10)
                    _tcp_status.sample_set += 1;
                else
                    _tcp_status.sample_ms.Dequeue();
                _tcp_status.sample_ms.Enqueue(10000);
            }
            lock (_receive_messages) _receive_messages.Enqueue(sp_result._smsg);
            _mre_tcp.Set();
        }

        public double AverageTCPTransaction()
        {
            return AverageTransaction(_tcp_status);
        }

        /// <summary>
        /// These counters pass straight through to the ModbusTCP client, so they cover the TCP link
        /// only.
        /// </summary>
        public long BytesProcessed()
        {
            return _mbtcp.BytesProcessed();
        }

        public long ResetBytesProcessed()
        {
            return _mbtcp.ResetBytesProcessed();
        }

        public long RequestsProcessed()
        {
            return _mbtcp.RequestsProcessed();
        }

        public long ResetRequestsProcessed()
        {
            return _mbtcp.ResetRequestsProcessed();
        }
        #endregion //TCP
        #region DALDAVEX
        /// <summary>
        /// Same bookkeeping as the serial handler, applied to the DaldaVex link's status and event.
        /// </summary>
        public void _mbsd_MessageDone(BrasaTecSDResult sp_result)
        {
            if (sp_result.result == RX_CODE.success)
            {
                _sd_status.error_count = 0;
                if (_sd_status.sample_set < 10)
                    _sd_status.sample_set += 1;
                else
                    _sd_status.sample_ms.Dequeue();
                _sd_status.sample_ms.Enqueue(sp_result.transaction_time);
            }
            else
            {
                if (_sd_status.error_count < 1000)
                    _sd_status.error_count++;
                if (_sd_status.sample_set < 10)
                    _sd_status.sample_set += 1;
                else
                    _sd_status.sample_ms.Dequeue();
                _sd_status.sample_ms.Enqueue(10000);
            }
            lock (_receive_messages) _receive_messages.Enqueue(sp_result._smsg);
            _mre_sd.Set();
        }

        public double AverageSDTransaction()
        {
            return AverageTransaction(_sd_status);
        }
        #endregion //DALDAVEX
        #region COMMON
        /// <summary>
        /// Sums the window, divides by sample_set and also stores the result in uti. Example:
        /// samples 20, 30, 40 and one failure at 10000 give 10090 / 4 = 2522.5. With no samples yet
        /// it returns 999.9.
        /// </summary>
        public double AverageTransaction(BrasaTecCommunicationsStatus scs)
        {
            long acc = 0;

            if(scs.sample_set > 0)
            {
                foreach (int xact_time in scs.sample_ms)
                    acc += xact_time;

                scs.uti = (double)acc / scs.sample_set;
            }
            else
            {
                scs.uti = 999.9;
            }

            return scs.uti;
        }

        /// <summary>
        /// A link counts as good while it has had fewer than two consecutive failures. One failure
        /// still returns true; a second returns false until a success resets the count. A media
        /// value not listed in the switch leaves the count at 0 and returns true.
        /// </summary>
        public bool ComsGood(Media media_type)
        {
            int error_count = 0;

            switch (media_type)
            {
                case Media.Serial:
                    error_count = _serial_status.error_count;
                    break;

                case Media.Ethernet:
                    error_count = _tcp_status.error_count;
                    break;

                case Media.DaldaVex:
                    error_count = _sd_status.error_count;
                    break;
            }

            if (error_count < 2)
                return true;
            else
                return false;
        }

        #endregion //COMMON
    }
}
