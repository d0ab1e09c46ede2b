using System.Collections.Generic;
using Modbus;
using Xunit;

namespace Tests.Instrument
{
    // The program's Modbus masters against the stand-in instrument: one register and a block
    // written, read back; an address past the registers comes back as a failure.
    public class ModbusMasterTests
    {
        static readonly ushort[] Expected = { 1234, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 65534, 3 };

        [Fact]
        public void TcpMasterWritesAndReadsBack()
        {
            int port = ChildProcess.FreePort();
            using (ChildProcess.Instrument("--model 9200 --tcp " + port))
            {
                var master = new ModbusTCPMaster();
                Assert.Equal(RX_CODE.success, master.WriteRegisters(1, 10, new List<short> { 1234 }, "127.0.0.1", port).code);
                Assert.Equal(RX_CODE.success, master.WriteRegisters(2, 20, new List<short> { 1, -2, 3 }, "127.0.0.1", port).code);
                Assert.Equal(Expected, master.ReadRegisters(3, 10, 13, "127.0.0.1", port).data);
                TransactionResult outside = master.ReadRegisters(4, 32766, 2, "127.0.0.1", port);
                Assert.Equal(RX_CODE.socket_error, outside.code);
                Assert.Contains("SlaveException", outside.message);
                master.Dispose();
            }
        }

        // Needs LD_PRELOAD=bin/libptyserial.so (tests/run sets it) for Mono's SerialPort to open the pty.
        [Fact]
        public void RtuMasterWritesAndReadsBack()
        {
            string link = "/tmp/mbrtu" + ChildProcess.FreePort();
            using (ChildProcess.PtyPair(link))
            using (ChildProcess.Instrument("--model 9200 --rtu " + link + "a --address 17"))
            {
                var master = new ModbusMasterRTU();
                Assert.Equal(RX_CODE.success, master.WriteRegisters(1, 10, new List<short> { 1234 }, link + "b", 115200, 17, 6).code);
                Assert.Equal(RX_CODE.success, master.WriteRegisters(2, 20, new List<short> { 1, -2, 3 }, link + "b", 115200, 17, 16).code);
                Assert.Equal(Expected, master.ReadRegisters(3, 10, 13, link + "b", 115200, 17, 3).data);
                TransactionResult outside = master.ReadRegisters(4, 32766, 2, link + "b", 115200, 17, 3);
                Assert.Equal(RX_CODE.exception, outside.code);
                Assert.Contains("SlaveException", outside.message);
                master.Dispose();
            }
        }
    }
}
