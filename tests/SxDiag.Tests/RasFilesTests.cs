/*
 * Tests RasFiles, which is built from an exe path and a country code. It keeps numbered RAS and
 * CONFIG word files in a RasData folder beside the exe, and database files under DB. The tests
 * check that written words read back unchanged and that a missing file gives false, null data and
 * a message holding the path. They also check how country and CPU type choose the DB paths.
 */
using System.IO;

using SxConfig;
using SxRas;
using Xunit;

namespace SxDiag.Tests
{
    public class RasFilesTests
    {
        [Fact]
        public void WriteThenRead_GivesTheSameWords()
        {
            RasFiles rf = new RasFiles(Path.Combine(TestUtil.TempDir(), "SxDiag.exe"), "081");
            ushort[] words = new ushort[20];
            words[0] = 0xABCD;
            words[19] = 7;
            string strMSG = null;
            ushort[] read;

            rf.RestoreRasDataDir();
            // The words are written to and read from RasData beside the fake exe in a new temp
            // folder.
            Assert.True(rf.WriteRASFile(0x2C, 1, words, ref strMSG));
            Assert.True(rf.ReadRASFile(0x2C, 1, out read, ref strMSG));
            Assert.Equal(words, read);
            // An exe path in a folder that doesn't exist makes the write fail, and strMSG then
            // holds a message.
            Assert.False(new RasFiles("/nonexistent/SxDiag.exe", "").WriteCONFIGFile(0, words, ref strMSG));
            Assert.NotNull(strMSG);
        }

        [Fact]
        public void Read_MissingFileGivesNullFalseAndTheFormattedText()
        {
            string strExe = Path.Combine(TestUtil.TempDir(), "SxDiag.exe");
            RasFiles rf = new RasFiles(strExe, "081");
            // The ref text is used as a format string; {0} is replaced by the missing file's full
            // path.
            string strWarn = "no file {0}";
            ushort[] data = new ushort[1];

            Assert.False(rf.ReadCONFIGFile(1, out data, ref strWarn));
            Assert.Null(data);
            Assert.Equal("no file " + Path.Combine(Path.GetDirectoryName(strExe), "RasData", "CONFIG1.txt"), strWarn);
        }

        [Fact]
        public void DBPaths_FollowCountryAndCpu()
        {
            string strDir = TestUtil.TempDir();
            RasFiles ja = new RasFiles(Path.Combine(strDir, "SxDiag.exe"), "081");
            RasFiles en = new RasFiles(Path.Combine(strDir, "SxDiag.exe"), "001");

            // Country 081 picks the "ja" folder and 001 picks "en". The dictionary path has no
            // language part, and the style path has neither a CPU nor a language part.
            Assert.Equal(Path.Combine(strDir, "DB", "SPH200", "ja", "MSG.mdb"), ja.GetMDBPath(ModuleType.CpuType.SX_SPH200));
            Assert.Equal(Path.Combine(strDir, "DB", "SPU200", "en", "HFF.hdb"), en.GetHFFDBPath(ModuleType.CpuType.SX_SPU200));
            Assert.Equal(Path.Combine(strDir, "DB", "SPU200", "CPU.dic"), en.GetDictionaryPath(ModuleType.CpuType.SX_SPU200));
            Assert.Equal(Path.Combine(strDir, "DB", "HFF.css"), en.GetHffStylePath());
        }
    }
}
