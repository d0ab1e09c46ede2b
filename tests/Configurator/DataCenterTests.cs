using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Configurator;
using Modbus;
using Tests.Instrument;
using Xunit;

namespace Tests.Configurator
{
    // The DataCenter's collection thread against the stand-in instrument on a port other than 502:
    // a polled block lands in the controller's data and a confirmed write reaches the instrument.
    public class DataCenterTests
    {
        [Fact]
        public void PollStoresBlockAndWriteReachesInstrument()
        {
            int port = ChildProcess.FreePort();
            Controller c = new Controller(9200) { common_name = "DC 9200", ip = "127.0.0.1", ethernetPort = port };
            using (ChildProcess.Instrument("--model 9200 --tcp " + port + " 905=77"))
            {
                Global.I.CD.controllers.Add(c);
                Global.I.ActiveDeviceIdx = Global.I.CD.controllers.Count - 1;
                try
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
                    Assert.Equal(new ushort[] { 4321, 65529 }, new ModbusTCPMaster().ReadRegisters(1, 500, 2, "127.0.0.1", port).data);
                }
                finally
                {
                    Global.I.Disconnect();
                    Global.I.DC.Pollmap.Clear();
                    Global.I.CD.controllers.Remove(c);
                }
            }
        }
    }
}
