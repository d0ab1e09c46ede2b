/*
 * Wraps a NetworkStream and forwards Close, Write and Read to it unchanged; the methods are
 * virtual so a subclass can replace them.
 */
using System.Net.Sockets;

namespace Modbus.IO {
    internal class TcpStreamAdapter {
        private readonly NetworkStream _networkStream;

        /// <summary>
        /// Leaves the stream unset, so the base methods then throw NullReferenceException.
        /// </summary>
        public TcpStreamAdapter() {
        }

        public TcpStreamAdapter(NetworkStream networkStream) {
            _networkStream = networkStream;
        }

        public virtual void Close() {
            _networkStream.Close();
        }

        public virtual void Write(byte[] buffer, int offset, int size) {
            _networkStream.Write(buffer, offset, size);
        }

        public virtual int Read(byte[] buffer, int offset, int size) {
            return _networkStream.Read(buffer, offset, size);
        }
    }
}
