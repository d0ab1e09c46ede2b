using System;
using System.IO.Ports;
using System.Diagnostics;
using System.Collections.Generic;

using Modbus.Device;

namespace Modbus
{
    /// <summary>
    /// Manages all Modbus RTU read/write transactions through a single serial port.
    /// </summary>
    public class ModbusMasterRTU
    {
        #region Member Variables
        /// <summary>
        /// Milliseconds. It also replaces any timeout below 1 that is passed to a transaction.
        /// </summary>
        const int DEFAULTREADTIMEOUT = 501; //request/response timeout
        private SerialPort _port = null; //serial port
        private IModbusSerialMaster _master = null; //modbus master
        /// <summary>
        /// Copied to the transport each time the port is opened and whenever Retries is set.
        /// </summary>
        private int _retries = 3; //transaction attempts before returning exception result</param>
        private Stopwatch _msgtimer = new Stopwatch(); //message timer
        #endregion

        #region Constructor and Close
        /// <summary>
        /// Constructs this instance of the Modbus Master.
        /// </summary>
        public ModbusMasterRTU()
        {
            //configure default port
            ConfigurePort("COM1", 115200);
        }

        /// <summary>
        /// Constructs this instance of the Modbus Master.
        /// </summary>
        /// <param name="ComPort">COM Port (e.g., "COM1")</param>
        public ModbusMasterRTU(string ComPort)
        {
            //configure requested port
            ConfigurePort(ComPort, 115200);
        }

        //dispose function
        public void Dispose()
        {
            //close up any open ports
            ResetPort();
        }

        /// <summary>
        /// Keeps _port and its settings so PreparePort can reopen it. Does nothing when the port is
        /// already closed.
        /// </summary>
        private void ResetPort()
        {
            //close port if open
            if (_port != null)
            {
                if (_port.IsOpen)
                {
                    // Pending bytes are dropped so nothing from an earlier exchange is still there
                    // after the port is reopened.
                    if (_port.BytesToRead > 0) _port.DiscardInBuffer(); //make sure the input buffer is clear
                    if (_port.BytesToWrite > 0) _port.DiscardOutBuffer(); //and the output buffer
                    _port.Close(); //and then close the port
                }
            }
        }
        #endregion

        #region Public Modbus Interface Methods
        /// <summary>
        /// Performs a Modbus RTU Read Registers transaction (function 3).
        /// </summary>
        /// <param name="MessageID">GUI Message ID</param>
        /// <param name="Offset">Modbus Offset</param>
        /// <param name="Count">Modbus Count</param>
        /// <param name="ComPort">COM Port locator ("COM1")</param>
        /// <param name="BaudRate">Modbus RTU baud rate (19200 default)</param>
        /// <param name="MBAddress">Modbus slave address</param>
        /// <param name="MBFunction">Modbus Function</param>
        /// <returns>TransactionResult structure (containing a response array and a result code</returns>
        public TransactionResult ReadRegisters(int MessageID, int Offset, int Count, string ComPort, int BaudRate, short MBAddress, int MBFunction)
        {
            return ReadRegisters(MessageID, Offset, Count, ComPort, BaudRate, MBAddress, MBFunction, DEFAULTREADTIMEOUT);
        }
        /// <summary>
        /// Performs a Modbus RTU Read Registers transaction (function 3).
        /// </summary>
        /// <param name="MessageID">GUI Message ID</param>
        /// <param name="Offset">Modbus Offset</param>
        /// <param name="Count">Modbus Count</param>
        /// <param name="ComPort">COM Port locator ("COM1")</param>
        /// <param name="BaudRate">Modbus RTU baud rate (19200 default)</param>
        /// <param name="MBAddress">Modbus slave address</param>
        /// <param name="MBFunction">Modbus Function</param>
        /// <param name="Timeout">Timeout</param>
        /// <returns>TransactionResult structure (containing a response array and a result code</returns>
        public TransactionResult ReadRegisters(int MessageID, int Offset, int Count, string ComPort, int BaudRate, short MBAddress, int MBFunction, int Timeout)
        {
            // The timer, port and master belong to the instance, so calls on one instance must not
            // overlap.
            _msgtimer.Reset();
            _msgtimer.Start();
            //attempt the transaction
            try
            {
                //prepare the port
                if (PreparePort(ComPort, BaudRate, Timeout))
                {
                    //return a TransactionResult using the data read
                    try
                    {
                        //run the read transaction
                        // MBAddress is cut to its low byte, and Offset and Count wrap outside 0 to
                        // 65535.
                        ushort[] data = _master.ReadHoldingRegisters((byte)MBAddress, (ushort)Offset, (ushort)Count);
                        _msgtimer.Stop();
                        return new TransactionResult(RX_CODE.success, _msgtimer.ElapsedMilliseconds, data, "", MessageID);
                    }
                    //exception
                    catch (Exception ex)
                    {
                        _msgtimer.Stop();
                        //return the exception message as 
                        return new TransactionResult(RX_CODE.exception, _msgtimer.ElapsedMilliseconds, null, ex.ToString(), MessageID);
                    }
                }

                //if we could not open the port
                _msgtimer.Stop();
                // PreparePort returns false only when Open throws. No exception text is kept, only
                // this fixed message.
                return new TransactionResult(RX_CODE.port_locked, _msgtimer.ElapsedMilliseconds, null, "error opening port", MessageID);
            }
            //exception
            catch (Exception ex)
            {
                // Reached when PreparePort itself throws, for example when the port name or baud
                // rate is rejected during configuration.
                _msgtimer.Stop();
                //return the exception as the data returned
                return new TransactionResult(RX_CODE.exception, _msgtimer.ElapsedMilliseconds, null, ex.ToString(), MessageID);
            }
        }

        /// <summary>
        /// Performs a Modbus RTU Write Holding Registers transaction (function 16).
        /// </summary>
        /// <param name="MessageID">GUI Message ID</param>
        /// <param name="Offset">Modbus Offset</param>
        /// <param name="Count">Modbus Count</param>
        /// <param name="Data">Data to write</param>
        /// <param name="ComPort">COM Port locator ("COM1")</param>
        /// <param name="BaudRate">Modbus RTU baud rate (19200 default)</param>
        /// <param name="MBAddress">Modbus slave address</param>
        /// <param name="MBFunction">Modbus Function</param>
        /// <returns>TransactionResult structure (containing a response array and a result code</returns>
        public TransactionResult WriteRegisters(int MessageID, int Offset, List<short> Data, string ComPort, int BaudRate, short MBAddress, int MBFunction)
        {
            return WriteRegisters(MessageID, Offset, Data, ComPort, BaudRate, MBAddress, MBFunction, DEFAULTREADTIMEOUT);
        }
        /// <summary>
        /// Performs a Modbus RTU Write Holding Registers transaction (function 16).
        /// </summary>
        /// <param name="MessageID">GUI Message ID</param>
        /// <param name="Offset">Modbus Offset</param>
        /// <param name="Count">Modbus Count</param>
        /// <param name="Data">Data to write</param>
        /// <param name="ComPort">COM Port locator ("COM1")</param>
        /// <param name="BaudRate">Modbus RTU baud rate (19200 default)</param>
        /// <param name="MBAddress">Modbus slave address</param>
        /// <param name="MBFunction">Modbus Function</param>
        /// <param name="Timeout">Write timeout</param>
        /// <returns>TransactionResult structure (containing a response array and a result code</returns>
        public TransactionResult WriteRegisters(int MessageID, int Offset, List<short> Data, string ComPort, int BaudRate, short MBAddress, int MBFunction, int Timeout)
        {
            // The same per-instance timer and port rules apply as in ReadRegisters.
            _msgtimer.Reset();
            _msgtimer.Start();
            //attemp the transaction
            try
            {
                //prepare the port
                if (PreparePort(ComPort, BaudRate, Timeout))
                {
                    //return a TransactionResult using the data read
                    try
                    {
                        //make sure we have data to write
                        if (Data.Count > 0)
                        {
                            //single register
                            if (Data.Count == 1)
                            {
                                //write single register
                                _master.WriteSingleRegister((byte)MBAddress, (ushort)Offset, (ushort)Data[0]);
                            }

                                //multiple registers
                            else
                            {
                                //convert count
                                ushort[] buf = new ushort[Data.Count];
                                // Casting keeps the bit pattern, so -1 is sent as 0xFFFF.
                                for (int i = 0; i < Data.Count; i++) buf[i] = (ushort)Data[i];

                                //write multiple registers
                                _master.WriteMultipleRegisters((byte)MBAddress, (ushort)Offset, buf);
                            }

                            //otherwise, return count
                            _msgtimer.Stop();
                            // A one-element list goes out as a single-register write rather than
                            // function 16. Either way, success carries an empty array, not null.
                            return new TransactionResult(RX_CODE.success, _msgtimer.ElapsedMilliseconds, new ushort[0], "", MessageID);
                        }

                        //otherwise invalid to write zero data
                        _msgtimer.Stop();
                        // An empty list is rejected before anything is sent, with a message like
                        // "Offset:10 Count:0". A null list throws on Data.Count and is reported as
                        // an exception instead.
                        return new TransactionResult(RX_CODE.invalid_write_count, _msgtimer.ElapsedMilliseconds, null, "Offset:" + Offset.ToString() + " Count:" + Data.Count.ToString(), MessageID);
                    }
                    //exception
                    catch (Exception ex)
                    {
                        // Timeouts and device exception replies from the master are reported here
                        // as text.
                        _msgtimer.Stop();
                        //return the exception as the data returned
                        return new TransactionResult(RX_CODE.exception, _msgtimer.ElapsedMilliseconds, null, ex.ToString(), MessageID);
                    }
                }

                //if we could not open the port
                _msgtimer.Stop();
                return new TransactionResult(RX_CODE.port_locked, _msgtimer.ElapsedMilliseconds, null, "error opening port", MessageID);
            }
            //exception
            catch (Exception ex)
            {
                _msgtimer.Stop();
                //return the exception as the data returned
                return new TransactionResult(RX_CODE.exception, _msgtimer.ElapsedMilliseconds, null, ex.ToString(), MessageID);
            }
        }
        #endregion

        #region Private Serial Port Functions

        /// <summary>
        /// Configures port.
        /// </summary>
        /// <param name="ComPort">ComPort to use.</param>
        /// <param name="BaudRate">BaudRate to configure port.</param>
        /// <param name="Timeout">The read timeout for transactions.</param>
        /// <returns>true if configured properly, false otherwise</returns>
        private Boolean PreparePort(string ComPort, int BaudRate, int Timeout)
        {
            //start with default return
            bool result = true;

            //convert timeout
            int port_timeout = Timeout;
            // A zero or negative timeout falls back to the default.
            if (port_timeout < 1) port_timeout = DEFAULTREADTIMEOUT; //invalid timeout defaults to default read

            //see if we have an open port
            if (_port == null)
            {
                //configure the port
                ConfigurePort(ComPort, BaudRate);
            }
            //check to see if port or baud rate have changed
            else
            {
                //if new port
                if (_port.PortName != ComPort)
                {
                    //finish with the old port
                    ResetPort();

                    //configure the port
                    ConfigurePort(ComPort, BaudRate);
                }
                //or if baud rate changed
                else if (_port.BaudRate != BaudRate)
                {
                    // Closing here forces the open block below to run, which builds a new master
                    // on the reopened port.
                    ResetPort();
                    _port.BaudRate = BaudRate;
                }
            }

            // Set on every call, so each transaction uses its own timeout even when the port stays
            // open.
            _port.ReadTimeout = port_timeout;

            //make sure port is open
            if (!_port.IsOpen)
            {
                // A master is created only when the port is opened here. While the port stays
                // open, the existing master and its retry setting are reused.
                try
                {
                    //actually open the port
                    _port.Open();

                    //create modbus master
                    _master = ModbusSerialMaster.CreateRtu(_port);

                    //configure modbus read retries
                    _master.Transport.Retries = this.Retries;
                }
                catch
                {
                    //set error response to code
                    result = false;
                }
            }

            // False only when opening failed. Configuration errors throw to the caller instead.
            return result;
        }

        /// <summary>
        /// Configures the port prior to opening.
        /// </summary>
        /// <param name="ComPort">COM Port locator ("COM1")</param>
        /// <param name="BaudRate">Modbus RTU baud rate (19200 default)</param>
        private void ConfigurePort(string ComPort, int BaudRate)
        {
            //create port
            _port = new SerialPort(ComPort);

            //configure defaults
            _port.BaudRate = BaudRate;
            // The device must use the same framing: 8 data bits, no parity and one stop bit.
            _port.DataBits = 8;
            _port.Parity = Parity.None;
            _port.StopBits = StopBits.One;
            // PreparePort overwrites this before every transaction.
            _port.ReadTimeout = DEFAULTREADTIMEOUT; //1/2 second Modbus timeout.
        }
        #endregion

        #region Properties

        /// <summary>
        /// Setting this before the first transaction is enough, because the value is copied into
        /// the master when it is created.
        /// </summary>
        public int Retries
        {
            get { return _retries; }
            set 
            { 
                // Stored even when no master exists yet.
                _retries = value; 
                //set the retry count if the master has been initialized
                if (_master != null) _master.Transport.Retries = _retries;
            }
        }
        #endregion
    } //end of class MODBUSMasterRTU
}
