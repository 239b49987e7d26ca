/*
 * Tests the heavy-failure formatter for the SPH200 CPU, which renders a failure record of RAS
 * words as HTML from the HFF DB and the shared style sheet. It also tests the factory's reading of
 * a record's time. MakeFormatter loads both files and sets "(n/a)" as the static text before any
 * Format call.
 */
using System;

using SxConfig;
using SxHFF;
using SxRas;
using Xunit;

namespace SxDiag.Tests
{
    public class HFFTests
    {
        private static readonly DateTime c_dt = new DateTime(2026, 12, 13, 10, 30, 45);

        private static IHFFormatter MakeFormatter()
        {
            RasFiles rf = new RasFiles(TestUtil.ExePath, "001");
            IHFFormatter fmt = HFFormatterFactory.CreateFormatter(ModuleType.CpuType.SX_SPH200);
            string strWarn = null;
            Assert.True(fmt.LoadDB(rf.GetHFFDBPath(ModuleType.CpuType.SX_SPH200), ref strWarn));
            Assert.True(HFFormatterFactory.LoadStyle(rf.GetHffStylePath(), ref strWarn));
            HFFormatterFactory.SetStaticText(new[] { "(n/a)" });
            return fmt;
        }

        [Fact]
        public void Format_DefinedCodeInDecimalAndHex()
        {
            IHFFormatter fmt = MakeFormatter();
            // The first word is the code looked up in the DB. The second word, 0x1234, appears as
            // 4660 in decimal mode and as 0x1234 in hex mode.
            ushort[] ras21 = { 0x0101, 0x1234, 0x0056, 3 };
            string strHtml;

            Assert.Equal(HFFormatterFactory.FormatError.Success,
                fmt.Format(ras21, c_dt, out strHtml, HFFormatterFactory.LoaderDisplayMode.Decimal));
            Assert.Contains("<style>body {", strHtml);
            Assert.Contains("<h1>Watchdog timer error</h1>", strHtml);
            Assert.Contains("2026/12/13 10:30:45", strHtml);
            Assert.Contains("<tr><th>Program address</th><td>4660</td></tr>", strHtml);
            Assert.Contains("<tr><th>Detail code</th><td>(n/a)</td></tr>", strHtml);

            fmt.Format(ras21, c_dt, out strHtml, HFFormatterFactory.LoaderDisplayMode.Hexaedecimal);
            Assert.Contains("<tr><th>Program address</th><td>0x1234</td></tr>", strHtml);
        }

        [Fact]
        public void Format_UnknownCodeStillListsTheRawWords()
        {
            string strHtml;
            Assert.Equal(HFFormatterFactory.FormatError.NoMessageDefinition,
                MakeFormatter().Format(new ushort[] { 0x0999, 17 }, c_dt, out strHtml,
                    HFFormatterFactory.LoaderDisplayMode.Decimal));
            // With no definition for 0x0999, the result is NoMessageDefinition, yet the HTML still
            // lists each word by offset, here +1 as 17.
            Assert.Contains("<tr><th>+1</th><td>17</td></tr>", strHtml);
        }

        [Fact]
        public void GetDateTime_FromRas28()
        {
            // The words are read in order as year, month, day, hour, minute and second.
            Assert.Equal(c_dt, HFFormatterFactory.GetDateTime(new ushort[] { 2026, 12, 13, 10, 30, 45, 0 }));
        }
    }
}
