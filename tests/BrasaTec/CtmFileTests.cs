using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using BrasaTec.CTMFiles;
using Xunit;

namespace Tests.BrasaTec
{
    // Trend chart files: a file with GENERAL/VERSION is read as the old settings format, point by
    // point up to the first missing POINT_nn, short lines taking defaults; any other file as XML.
    public class CtmFileTests : IDisposable
    {
        readonly string _dir = Path.Combine(Path.GetTempPath(), "ctmtest" + Guid.NewGuid().ToString("N"));

        public CtmFileTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void LegacyFileIsReadPointByPointAndXmlIsNotLegacy()
        {
            string legacy = Path.Combine(_dir, "OLD.CTM");
            File.WriteAllText(legacy, "[GENERAL]\r\nVERSION=1.2.0\r\n[POINTS]\r\n" +
                "POINT_01=Furnace,3,4,1.5,0,1800,&H0000FF&,#0.0,0,5\r\nPOINT_02=Probe,1\r\nPOINT_04=Lost,9\r\n");

            CTMFile file = new CTMFile();
            Assert.True(file.Open(legacy));
            Assert.True(file.IsLegacy());

            CTM ctm = new CTM();
            Assert.True(ctm.LoadLegacyFile(legacy));
            Assert.Equal(2, ctm.Trendlines());
            Assert.Equal("Furnace", ctm.Point(0).name);
            Assert.Equal(4, ctm.Point(0).slot);
            Assert.Equal(1800f, ctm.Point(0).maxval);
            Assert.Equal(1, ctm.Point(0).line_style);
            Assert.Equal(5, ctm.Point(0).offset);
            Assert.Equal(1, ctm.Point(1).chan);
            Assert.Equal(CTMPoint.D_SLOT, ctm.Point(1).slot);

            string xml = Path.Combine(_dir, "NEW.CTM");
            Assert.True(new CTMFile().SaveAs(xml));
            CTMFile again = new CTMFile();
            Assert.True(again.Open(xml));
            Assert.False(again.IsLegacy());
        }

        // A layout saved with SaveAs reopens with its points, and a copied trend is a point of its own.
        [Fact]
        public void SavedLayoutKeepsItsPointsAndCopies()
        {
            string xml = Path.Combine(_dir, "LAYOUT.CTM");
            CTMPoint p = new CTMPoint { name = "Zone 1", chan = 7, trend_color = Color.Red };
            CTMFile file = new CTMFile();
            file.AddTrend(p);
            Assert.True(file.CopyTrend(0));
            p.name = "Zone 2";
            Assert.True(file.SaveAs(xml));

            CTM ctm;
            using (StreamReader r = new StreamReader(xml))
                ctm = (CTM)new XmlSerializer(typeof(CTM)).Deserialize(r);
            Assert.Equal(2, ctm.Trendlines());
            Assert.Equal(new[] { "Zone 2", "Zone 1" }, new[] { ctm.Point(0).name, ctm.Point(1).name });
            Assert.Equal(7, ctm.Point(1).chan);
            Assert.Equal(Color.Red.ToArgb(), ctm.Point(1).trend_color.ToArgb());
        }
    }
}
