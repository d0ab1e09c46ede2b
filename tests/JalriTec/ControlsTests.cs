using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JalriTec;
using QUATEREN;
using Xunit;

namespace Tests.JalriTec
{
    // The loop bar and the recipe control as the main form drives them; run under Xvfb.
    public class ControlsTests
    {
        static Bitmap Paint(Control c)
        {
            var b = new Bitmap(c.Width, c.Height);
            c.DrawToBitmap(b, new Rectangle(0, 0, c.Width, c.Height));
            return b;
        }

        // PV, SP, output and auto/manual texts of a loop bar after an update and a paint.
        static string[] Shown(LoopInterface loop, short pv, short sp, short output, short automan)
        {
            loop.Update(pv, sp, output, automan);
            Paint(loop).Dispose();
            return new[] { "PV", "SP", "OUT", "AM" }.Select(n => loop.Controls.Find(n, true)[0].Text).ToArray();
        }

        [Fact]
        public void LoopShowsCarbonLoopInUnits()
        {
            var loop = new LoopInterface { Device = Model.m9072and74and80and90and92and94and95, PVT = PVTType.carbon, DisplayLoop = Data.Loop1 };
            Assert.Equal(new[] { "0.85 %C", "SP: 1.00 %C", "50%", "man" }, Shown(loop, 85, 100, 50, 0));
        }

        [Fact]
        public void LoopOf9215FollowsCustomPVTAndOption()
        {
            // Option bits 1..3 = 2 give Kn; the 9215 reports its output in tenths of a percent; above 10000 is pinned.
            var loop = new LoopInterface { Device = Model.mSub1, CustomPVT = 7, Option = 4, DisplayLoop = Data.Loop1 };
            Assert.Equal(new[] { "12.34 Kn", "SP: 100.00 Kn", "50%", "auto" }, Shown(loop, 1234, 12000, 505, 1));
        }

        [Fact]
        public void LoopOf9100BoilerProbeShowsMantissaAndExponent()
        {
            var loop = new LoopInterface { Device = Model.m9100, PVT9100 = PVT9100Type.boiler_probe, DisplayLoop = Data.Loop1 };
            Assert.Equal(new[] { "1.234e2", "SP:", "", "" }, Shown(loop, 0, 1234, -3, 1));
        }

        // A recipe control laid out as the main form does (info rows below the steps), with a small fixed font.
        static BrasaTecRecipeCtrl Recipe(_RecipeType type, int height)
        {
            var r = new BrasaTecRecipeCtrl { AutoFontSize = false, Font = new Font(FontFamily.GenericSansSerif, 4f),
                RecipeInformation = _RecipeInfoLocation.Bottom, Size = new Size(300, height) };
            r.RecipeType = type;
            return r;
        }

        // The recipe words with the status block (program/step word, run time, step time, alarm, remaining time, hold) at start.
        static List<short> Words(int count, int start, short progStep, short alarm, short hold)
        {
            var w = new List<short>(new short[count]);
            w[start] = progStep; w[start + 1] = 125; w[start + 2] = 30; w[start + 3] = alarm; w[start + 4] = 60; w[start + 5] = hold;
            return w;
        }

        static Color At(Bitmap b, int rowHeight, int row)
        {
            return b.GetPixel(b.Width - 4, rowHeight * (row + 1) - 3);
        }

        [Fact]
        public void RecipeShowsTheRunningStepAndTheAlarm()
        {
            // 9x00 firmware: 12 steps, status block at word 52; program 5 at step 3 with user alarm 4.
            var r = Recipe(_RecipeType.m9x00type, 300);
            r.Update(Words(58, 52, 3 * 2048 + 5, 4, 0));
            using (Bitmap b = Paint(r))
            {
                Assert.Equal(Color.Green.ToArgb(), At(b, 20, 2).ToArgb());
                Assert.Equal(Color.White.ToArgb(), At(b, 20, 0).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), At(b, 20, 12).ToArgb());
            }
        }

        [Fact]
        public void RecipeShowsAHeldStepPastSixteen()
        {
            // 24 steps, status block at word 100; step 20 makes the packed word negative as a short.
            var r = Recipe(_RecipeType.moverv1type, 270);
            r.Model = 9210;
            r.Update(Words(106, 100, unchecked((short)(20 * 2048 + 1)), 0, 1));
            using (Bitmap b = Paint(r))
            {
                Assert.Equal(Color.Yellow.ToArgb(), At(b, 10, 19).ToArgb());
                Assert.Equal(r.BackColor.ToArgb(), At(b, 10, 24).ToArgb());
            }
        }
    }
}
