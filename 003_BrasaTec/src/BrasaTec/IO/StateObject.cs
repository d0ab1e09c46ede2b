using System.Text;
using System.Net.Sockets;
using Modbus;
using Modbus.Device;
using Modbus.IO;
using System.Windows.Forms;
using BrasaTec.Messaging.Queue;

namespace BrasaTec.IO
{
    public class StateObject
    {
        // Client  socket.
        public Socket WorkSocket = null;
        // Size of receive buffer.
        public int BufferSize = 2048;
        // Receive buffer.
        public byte[] buffer = new byte[2048];
        // Received data string.
        public StringBuilder sb = new StringBuilder();
    }

}
