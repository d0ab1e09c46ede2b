using BrasaTec.Instrument;
using Xunit;

namespace Tests.Configurator
{
    // A menu page as a model builds it: the row texts come from DataFunctions' formatters and each
    // row keeps the register it edits.
    public class DataFunctionsTests
    {
        [Fact]
        public void PortSetupRowsShowFormattedRegisters()
        {
            short[] data = new short[32767];
            data[BrasaTec9020.baudB] = 5;
            data[BrasaTec9020.modeD] = 1;
            data[BrasaTec9020.degree] = 1;

            var rows = new BrasaTec9020().GetMenuDetails(1, ref data, 0, null);

            Assert.Equal("19200", rows[0].value);
            Assert.Equal(BrasaTec9020.baudB, rows[0].mb[0]);
            Assert.Equal("Modbus", rows[2].value);
            Assert.Equal("°C", rows[rows.Count - 1].value);
        }
    }
}
