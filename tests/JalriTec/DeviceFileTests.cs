using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Configurator;
using Xunit;

namespace Tests.JalriTec
{
    public class DeviceFileTests
    {
        // Written and read back with XmlSerializer, as FileSettings.SaveDevice / ReadDevice do with a .Device file.
        static Controller RoundTrip(string xml)
        {
            return (Controller)new XmlSerializer(typeof(Controller)).Deserialize(new StringReader(xml));
        }

        static string Write(Controller c)
        {
            var w = new StringWriter();
            new XmlSerializer(typeof(Controller)).Serialize(w, c);
            return w.ToString();
        }

        [Fact]
        public void DeviceFileKeepsTheControllerSettings()
        {
            var c = new Controller(9205) { ip = "127.0.0.1", ethernetPort = 5020, sd_address = 3, baud = 9600, port = "COM3",
                overview = true, ID = 7, CustomOpcodeLibrary = "custom.lib" };
            c.user_alarm.Add("Door open");
            c.SetSupervisorMenu(new List<int> { 4, 9 });
            c.backup_data.Add(new ControllerBackup { mb_addr = "120", value = "35" });
            c.data[5] = 42;

            Controller r = RoundTrip(Write(c));

            Assert.Equal(new object[] { (short)9205, "127.0.0.1", 5020, 3, 9600, "COM3", true, 7, "custom.lib", global::BrasaTec.Media.Ethernet },
                new object[] { r.type, r.ip, r.ethernetPort, r.sd_address, r.baud, r.port, r.overview, r.ID, r.CustomOpcodeLibrary, r.media });
            Assert.Equal(new[] { "Door open" }, r.user_alarm);
            Assert.Equal(new[] { 4, 9 }, r.SupervisorMenu());
            Assert.Equal("35", Assert.Single(r.backup_data).value);
            // The register image is live data and never goes into the file.
            Assert.Equal(0, r.data[5]);
        }

        [Fact]
        public void DeviceFileWithoutPortTakesTheStandardModbusPort()
        {
            // A device file written before ethernetPort existed: DataCenter then takes the standard Modbus TCP path.
            Controller r = RoundTrip("<Controller><type>9200</type><media>Ethernet</media><ip>127.0.0.1</ip></Controller>");
            Assert.Equal(502, r.ethernetPort);
        }
    }
}
