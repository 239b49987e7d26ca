/*
 * Tests how failure IDs are traced from RAS status words, and how the analyzers, message DB and
 * check-item DB turn those IDs into messages, using the DB files beside the test assembly. Each
 * SMTracer is built from a status block and two root bits, word 0 bits 2 and 3, and is loaded with
 * the CPU dictionary. The analyzer tests then trace an ID, create an analyzer through the factory,
 * attach a loaded configuration, and check the messages and module marks that result.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

using SxAnalyzer;
using SxConfig;
using SxRas;
using Xunit;

namespace SxDiag.Tests
{
    public class AnalyzerTests
    {
        private static readonly ModuleType.CpuType c_Cpu = ModuleType.CpuType.SX_SPH200;

        // word 0: both roots; word 1: 101, 120 (STATION), W2, bit 7 without entry; word 2: 210;
        // word 3: 301 (light root)
        private static readonly ushort[] c_usStatus = { 0x000C, 0x0087, 0x0008, 0x0001 };

        // the DBs beside the test assembly
        private static readonly RasFiles s_DB = new RasFiles(TestUtil.ExePath, "001");

        private static SMTracer MakeTracer(ushort[] data)
        {
            // Word 0 bits 2 and 3 are the two bits that 0x000C sets, which the status comment
            // calls the roots.
            SMTracer tracer = new SMTracer(data, new RasAddr(0, 2), new RasAddr(0, 3));
            string strWarn = null;
            Assert.True(tracer.LoadDictionary(s_DB.GetDictionaryPath(c_Cpu), ref strWarn));
            return tracer;
        }

        private static ConfigUtil LoadConfig(RasFiles rf)
        {
            ConfigUtil cfu = new ConfigUtil(new Config(rf, new ModuleDB()), 0, new ModuleType(0x2011), false, false);
            string[] strParams;
            // With "{0}" as the format, any missing-file text is just the path. The assertion
            // requires the configuration to load.
            Assert.True(cfu.Initialize("{0}", out strParams));
            return cfu;
        }

        [Fact]
        public void Trace_HeavyRootThenLightRootDepthFirst()
        {
            SMTracer tracer = MakeTracer(c_usStatus);
            // Trace(false) starts a trace and Trace(true) continues it. The loop collects IDs
            // until a 0 ends the trace.
            List<int> results = new List<int> { tracer.Trace(false) };
            while (results.Last() != 0)
            {
                results.Add(tracer.Trace(true));
            }

            // A status bit that has no dictionary entry comes back as its negated packed address:
            // word 1, bit 7 gives -(16 + 7) = -23.
            Assert.Equal(new[] { 101, 120, 210, -(16 + 7), 301, 0 }, results);
            // Calling Trace(false) again returns the first ID again, so a trace can be restarted.
            Assert.Equal(101, tracer.Trace(false));
        }

        [Fact]
        public void PlainAnalyzer_OneMessageFromTheMdbAndTheCpuMarked()
        {
            RasFiles rf = new RasFiles(TestUtil.CopyPlcAsRasData(), "001");
            MessageDB mdb = new MessageDB();
            string strWarn = null;
            Assert.True(mdb.LoadMessageDB(s_DB.GetMDBPath(c_Cpu), ref strWarn));
            // Only word 0 bit 3 and word 3 bit 0 are set, so the trace yields 301 first.
            SMTracer tracer = MakeTracer(new ushort[] { 0x0008, 0, 0, 0x0001 });
            Assert.Equal(301, tracer.Trace(false));

            IRasAnalyzer ra = RasAnalyzerFactory.CreateAnalyzer(tracer, rf, mdb);
            ra.CFU = LoadConfig(rf);
            List<FailureMessage> messages;
            Assert.True(ra.Analyze(out messages, ref strWarn));

            FailureMessage fm = Assert.Single(messages);
            Assert.Equal("Battery voltage low", fm.Message);
            Assert.Equal(301, fm.ID);
            Assert.False(fm.HeavyFailure);
            // Analysing a light failure also marks the CPU module in the configuration, and
            // station 254 is the one checked.
            Assert.Equal(8, ra.CFU.ValidModuleInfList.Single(mi => mi.m_iStation == 254).ImageIndex);  // CPU_LF
        }

        [Fact]
        public void StationAnalyzer_AMessagePerStationBitOrTheMissingFileText()
        {
            RasFiles rf = new RasFiles(TestUtil.CopyPlcAsRasData(), "001");
            string strMSG = null;
            // Stores block 0x2C as RAS2C_0.txt with the bits at packed addresses 3 and 16, the
            // station numbers named in the expected messages.
            rf.WriteRASFile(0x2C, 0, new ushort[] { 0x0008, 0x0001 }, ref strMSG);
            MessageDB mdb = new MessageDB();
            mdb.LoadMessageDB(s_DB.GetMDBPath(c_Cpu), ref strMSG);
            SMTracer tracer = MakeTracer(new ushort[] { 0x000C, 0x0002, 0, 0x0002 });
            List<FailureMessage> messages;
            // This format is non-null, so a missing block later produces "missing " plus the
            // block's path instead of an exception message.
            string strWarn = "missing {0}";

            Assert.Equal(120, tracer.Trace(false));
            IRasAnalyzer ra = RasAnalyzerFactory.CreateAnalyzer(tracer, rf, mdb);
            ra.CFU = LoadConfig(rf);
            Assert.True(ra.Analyze(out messages, ref strWarn));
            Assert.Equal(new[] { "Module failure at station 3", "Module failure at station 16" },
                messages.Select(m => m.Message));
            Assert.True(messages.All(m => m.ID == 120 && m.HeavyFailure));
            Assert.Equal(12, ra.CFU.ValidModuleInfList.Single(mi => mi.m_iStation == 3).ImageIndex); // FUNC_HF

            // Continuing the trace reaches ID 320. With History set to 1, the new analyzer looks
            // for RAS2D_1.txt, which was never written, so Analyze fails with the formatted text.
            Assert.Equal(320, tracer.Trace(true));
            tracer.History = 1;
            ra = RasAnalyzerFactory.CreateAnalyzer(tracer, rf, mdb);
            Assert.False(ra.Analyze(out messages, ref strWarn));
            Assert.StartsWith("missing ", strWarn);
            Assert.EndsWith("RAS2D_1.txt", strWarn);
        }

        [Fact]
        public void PlainAnalyzer_AnIdWithoutMessageGivesTheResourceKey()
        {
            SMTracer tracer = MakeTracer(c_usStatus);
            tracer.Trace(false);
            List<FailureMessage> messages;
            string strWarn = null;

            // An empty MessageDB has no text for 101, so Analyze fails and strWarn holds the
            // resource key together with the ID.
            Assert.False(RasAnalyzerFactory.CreateAnalyzer(tracer, s_DB, new MessageDB()).Analyze(out messages, ref strWarn));
            Assert.Equal("??ERR_NO_MESSAGE_DEF,101", strWarn);
        }

        [Fact]
        public void CheckItems_ForAnIdWithItemsAndOneWithout()
        {
            // Country "081" selects the Japanese definitions, which is the language of the
            // expected check-item text.
            RasFiles rf = new RasFiles(TestUtil.ExePath, "081");
            ChkItemsDB db = new ChkItemsDB();
            string strWarn = null;
            List<ChkItem> items;
            Assert.True(db.LoadChkItemsDB(rf.GetCDBIPath(c_Cpu), ref strWarn));
            Assert.True(db.LoadItemsDefsDB(rf.GetCDBDPath(c_Cpu), ref strWarn));

            Assert.True(db.GetCheckItems(301, out items));
            Assert.Equal("バッテリを交換してください。", Assert.Single(items).Message);
            // An ID without check items gives false and a null list, not an empty list.
            Assert.False(db.GetCheckItems(320, out items));
            Assert.Null(items);
        }

        [Fact]
        public void LoadDB_AMissingFileGivesFalseAndAText()
        {
            string strWarn = null;
            // strWarn is null here, so the text is the error's own message, which names the file.
            Assert.False(new MessageDB().LoadMessageDB("/nonexistent/MSG.mdb", ref strWarn));
            Assert.Contains("MSG.mdb", strWarn);
        }
    }
}
