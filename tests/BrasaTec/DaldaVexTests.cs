using System.Collections.Generic;
using System.Linq;
using BrasaTec.IO;
using Modbus;
using Xunit;

namespace Tests.BrasaTec
{
    // DaldaVex on the brasatec.dll stand-in: a block split into full blocks and a single leftover
    // register is written and reads back; a channel the driver refuses gives a failure.
    public class DaldaVexTests
    {
        [Fact]
        public void BlockWrittenReadsBack()
        {
            List<short> data = Enumerable.Range(0, 81).Select(i => (short)(i * 100 - 500)).ToList();
            DaldaVex sd = new DaldaVex();

            Assert.Equal(RX_CODE.success, sd.WriteRegisters(1, 200, data, 2).code);
            TransactionResult read = sd.ReadRegisters(2, 200, 81, 2);

            Assert.Equal(RX_CODE.success, read.code);
            Assert.Equal(data.Select(v => (ushort)v).ToArray(), read.data);
        }

        [Fact]
        public void RefusedChannelIsAFailure()
        {
            DaldaVex sd = new DaldaVex();
            Assert.Equal(RX_CODE.failure, sd.ReadRegisters(1, 0, 10, 500).code);
        }
    }
}
