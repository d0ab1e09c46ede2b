using System.Net.Sockets;

namespace Modbus.Device
{
    /// <summary>
    /// Modbus TCP master that ModbusTCPMasterBrasaTec uses for the instrument's own port; the
    /// requests are those of ModbusIpMaster.
    /// </summary>
    public class ModbusIpMasterBrasaTec : ModbusIpMaster
    {
        protected ModbusIpMasterBrasaTec(TcpClient tcpClient)
            : base(tcpClient)
        {
        }

        public static new ModbusIpMasterBrasaTec CreateTcp(TcpClient tcpClient)
        {
            return new ModbusIpMasterBrasaTec(tcpClient);
        }
    }
}
