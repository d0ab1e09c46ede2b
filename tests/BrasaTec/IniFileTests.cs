using System;
using System.Drawing;
using System.IO;
using BrasaTec;
using BrasaTec.LegacyIO;
using Xunit;

namespace Tests.BrasaTec
{
    // The INI files on the kernel32 stand-in: what CIniFile writes reads back through CIniFile
    // and through the legacy INI reader; a missing key gives the default.
    public class IniFileTests : IDisposable
    {
        readonly string _dir = Path.Combine(Path.GetTempPath(), "initest" + Guid.NewGuid().ToString("N"));

        public IniFileTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void ScreenWrittenReadsBackAndMissingRevisionIsReported()
        {
            // The name is upper-cased as the program does it, and still finds the same file.
            CIniFile ini = new CIniFile(Path.Combine(_dir, "Configurator"));
            Assert.True(ini.WriteScreen(new Size(800, 600), new Point(30, 40)));

            Size sz = Size.Empty;
            Point loc = Point.Empty;
            string rev = "none";
            CIniFile again = new CIniFile(Path.Combine(_dir, "configurator"));
            Assert.True(again.ReadScreen(ref sz, ref loc));
            Assert.Equal(new Size(800, 600), sz);
            Assert.Equal(new Point(30, 40), loc);
            Assert.False(again.ReadRevision(ref rev));
            Assert.Equal("none", rev);
        }

        [Fact]
        public void LegacyReaderReadsWhatTheProfileApiWrote()
        {
            string file = Path.Combine(_dir, "app.ini");
            CIniFile ini = new CIniFile();
            Assert.True(ini.PutData("DATA", "DataPath", file, "/data/"));
            Assert.True(ini.PutData("DATA", "DataPath", file, "/other/"));

            string value = "";
            INI legacy = new INI();
            Assert.Equal(7, legacy.GetPrivateProfileString("DATA", "DataPath", "none", ref value, file));
            Assert.Equal("/other/", value);
            legacy.GetPrivateProfileString("DATA", "Missing", "none", ref value, file);
            Assert.Equal("none", value);
        }
    }
}
