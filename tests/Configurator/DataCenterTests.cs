using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using BrasaTec.IO;
using Configurator;
using Modbus;
using Tests.Instrument;
using Xunit;

namespace Tests.Configurator
{
    // The DataCenter's collection thread on each media (Ethernet on a port other than 502, Serial on a
    // socat pty, DaldaVex on the driver stand-in): a polled block lands in the controller's data and a
    // confirmed write reaches the device.
    public class DataCenterTests
    {
        [Fact]
        public void PollStoresBlockAndWriteReachesInstrument()
        {
            int port = ChildProcess.FreePort();
            Controller c = new Controller(9200) { common_name = "DC 9200", ip = "127.0.0.1", ethernetPort = port };
            using (ChildProcess.Instrument("--model 9200 --tcp " + port + " 905=77"))
                PollAndWrite(c, () => new ModbusTCPMaster().ReadRegisters(1, 500, 2, "127.0.0.1", port).data);
        }

        // Needs LD_PRELOAD=bin/libptyserial.so (tests/run sets it) for Mono's SerialPort to open the pty.
        [Fact]
        public void SerialPollStoresBlockAndWriteReachesInstrument()
        {
            string link = "/tmp/dcrtu" + ChildProcess.FreePort();
            int port = ChildProcess.FreePort();
            Controller c = new Controller(9200) { common_name = "DC serial", media = global::BrasaTec.Media.Serial, port = link + "b" };
            using (ChildProcess.PtyPair(link))
            using (ChildProcess.Instrument("--model 9200 --rtu " + link + "a --address 250 --tcp " + port + " 905=77"))
                PollAndWrite(c, () => new ModbusTCPMaster().ReadRegisters(1, 500, 2, "127.0.0.1", port).data);
        }

        [Fact]
        public void DaldaVexPollStoresBlockAndWriteReachesDriver()
        {
            Controller c = new Controller(9200) { common_name = "DC DaldaVex", media = global::BrasaTec.Media.DaldaVex, sd_address = 6 };
            Assert.Equal(RX_CODE.success, new DaldaVex().WriteRegisters(1, 900, new List<short> { 9200, 0, 0, 0, 0, 77 }, 6).code);
            PollAndWrite(c, () => new DaldaVex().ReadRegisters(1, 500, 2, 6).data);
        }

        // Polls 900..909 of c through Global.I's DataCenter, confirms a write at 500 and reads it back from the device.
        static void PollAndWrite(Controller c, Func<ushort[]> readBack)
        {
            try
            {
                using (new ActiveController(c))
                {
                    Global.I.DC.Pollmap.Clear();
                    Global.I.DC.Pollmap.Add(new global::Configurator.Collection.PollMessage(c.common_name, 900, 10));
                    Global.I.Poll();
                    Global.I.Connect();
                    Stopwatch sw = Stopwatch.StartNew();
                    while (c.data[905] != 77 && sw.ElapsedMilliseconds < 5000)
                        Thread.Sleep(50);
                    Assert.Equal(9200, c.data[900]);
                    Assert.Equal(77, c.data[905]);

                    Assert.True(Global.I.DC.ConfirmRequest(500, new List<short> { 4321, -7 }));
                    Assert.Equal(new ushort[] { 4321, 65529 }, readBack());
                    // A request that nothing answers is not confirmed, though the last exchange went well.
                    Assert.False(Global.I.DC.ConfirmRequest("no such device", 500, 2, 100));
                }
            }
            finally
            {
                Global.I.DC.Pollmap.Clear();
            }
        }
    }
}
