using System;
using System.IO.Ports;
using Modbus.Utility;
using Modbus.Message;
using Modbus.IO;

namespace Modbus.Device
{
    /// <summary>
    /// Modbus serial slave implementation.
    /// </summary>
    public class ModbusSerialSlave : ModbusSlave
    {
        /// <summary>
        /// Private, so instances come only from CreateAscii or CreateRtu, which choose the serial
        /// framing.
        /// </summary>
        private ModbusSerialSlave(byte unitID, ModbusTransport transport)
            : base(unitID, transport)
        {
        }

        /// <summary>
        /// Create ASCII Modbus slave.
        /// </summary>
        public static ModbusSerialSlave CreateAscii(byte unitID, SerialPort serialPort)
        {
            return new ModbusSerialSlave(unitID, new ModbusAsciiTransport(new CommPortAdapter(serialPort)));
        }

        /// <summary>
        /// Create RTU Modbus slave.
        /// </summary>
        public static ModbusSerialSlave CreateRtu(byte unitID, SerialPort serialPort)
        {
            return new ModbusSerialSlave(unitID, new ModbusRtuTransport(new CommPortAdapter(serialPort)));
        }

        /// <summary>
        /// Listen for Modbus requests.
        /// </summary>
        /// <remarks>
        /// This method will block until an error occurs.
        /// </remarks>
        public override void Listen()
        {
            // Any exception, such as a failed read or a malformed frame, ends the loop, and Listen
            // returns after writing it to the console.
            try
            {
                while (true)
                {
                    byte[] frame = Transport.ReadRequest();
                    IModbusMessage request = ModbusMessageFactory.CreateModbusRequest(frame);
                    // A request for another unit ID gets no reply, because on a shared serial line
                    // only the addressed slave answers.
                    if (request.SlaveAddress != UnitID)
                    {
                        continue;
                    }
                    IModbusMessage response = ApplyRequest(request);
                    Transport.Write(response);
                }
            }
            catch (Exception err)
            {
                Console.WriteLine("ModbusSerialSlave.Listen: " + err.Message);
            }
        }
    }
}
