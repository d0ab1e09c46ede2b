using System;
using System.Collections.Generic;
using System.Threading;
using BriveNix.BrasaTecRecipe;
using Configurator;
using Configurator.Editing_Forms;
using Configurator.FileSettings;
using Modbus;
using Tests.Instrument;
using Xunit;

namespace Tests.Configurator
{
    // The recipe jobs through Global.I against the stand-in instrument on a port other than 502.
    public class RecipeTests
    {
        // Connects Global.I to a stand-in of the model, runs the job, and puts the global state back.
        static void WithInstrument(short model, Action<int> job)
        {
            int port = ChildProcess.FreePort();
            Controller c = new Controller(model) { common_name = "Recipe " + model, ip = "127.0.0.1", ethernetPort = port };
            using (ChildProcess.Instrument("--model " + model + " --tcp " + port))
            using (new ActiveController(c))
            {
                Global.I.DC.Pollmap.Clear();
                Global.I.Connect();
                job(port);
            }
        }

        // A recipe whose step 1 is a set point of 1550.
        static StepRecipe OneStep(short model)
        {
            StepRecipe r = new StepRecipe(model);
            List<short> data = new List<short>(r.RecipeData);
            data[4] = 1; data[5] = 1550; data[6] = 2; data[7] = 30;
            r.RecipeData = data;
            r.SetChecksum();
            return r;
        }

        [Theory]
        [InlineData(9200)]
        [InlineData(9220)]
        public void SavedRecipeLoadsBackWithItsSteps(short model)
        {
            WithInstrument(model, port =>
            {
                StepRecipe r = OneStep(model);
                Assert.True(Global.I.SaveRecipeToDevice(7, r.RecipeData));

                // Another recipe in the buffer first, so that the load has to fetch recipe 7.
                List<short> other;
                Assert.True(Global.I.LoadRecipeFromDevice(8, out other));
                Assert.Equal(0, other[5]);
                List<short> back;
                Assert.True(Global.I.LoadRecipeFromDevice(7, out back));
                Assert.Equal(r.RecipeData, back);
            });
        }

        // Run as frmRunRecipe starts recipe 5 at step 2, then Hold: the 9220 writes the program/step
        // word and load_TC_enable (80) at prog_ctrl 434, then the hold command (92) at 435.
        [Fact]
        public void StartThenHoldWritesTheProgramControlRegisters()
        {
            WithInstrument(9220, port =>
            {
                Global.I.StartRecipe(5 + 2 * 2048);
                Assert.Equal(new ushort[] { 5 + 2 * 2048, 80 }, new ModbusTCPMaster().ReadRegisters(1, 434, 2, "127.0.0.1", port).data);
                Global.I.HoldRecipe();
                Assert.Equal(new ushort[] { 5 + 2 * 2048, 92 }, new ModbusTCPMaster().ReadRegisters(1, 434, 2, "127.0.0.1", port).data);
            });
        }

        // Save / Distribute to a controller on RDS media: the delivery thread writes the buffer over
        // Modbus RTU and stores it as recipe 9, which the instrument then copies back on request.
        [Fact]
        public void RdsDeliveryStoresRecipe()
        {
            string link = "/tmp/rds" + ChildProcess.FreePort();
            int port = ChildProcess.FreePort();
            using (ChildProcess.PtyPair(link))
            using (ChildProcess.Instrument("--model 9200 --tcp " + port + " --rtu " + link + "a"))
            {
                Controller c = new Controller(9200) { common_name = "RDS", media = global::BrasaTec.Media.RDS, port = link + "b" };
                RawRecipe raw = new RawRecipe { recipe = OneStep(9200).RecipeData };
                OnlineRecipeDeliverySystem rds = new OnlineRecipeDeliverySystem(c, new List<TransferRecipe> { new TransferRecipe(9, raw) });
                ManualResetEvent done = new ManualResetEvent(false);
                rds.TransferCompleteFn = name => done.Set();
                rds.BeginTransfer();
                Assert.True(done.WaitOne(60000));
                Assert.False(rds.Error);
                ModbusTCPMaster m = new ModbusTCPMaster();
                m.WriteRegisters(1, 434, new List<short> { 9, 66 }, "127.0.0.1", port);
                Assert.Equal(1550, m.ReadRegisters(2, 382, 8, "127.0.0.1", port).data[5]);
            }
        }
    }
}
