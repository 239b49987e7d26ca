/*
 * Checks IniFile against temp INI files made by TestUtil.WriteIni. Section and key names match in
 * any case, and a read value is trimmed. A list value is split on '|' with empty entries dropped,
 * while spaces inside an item are kept. A blank or absent value returns false with a null out
 * value. Writing a null key removes a whole section, and writing a null value removes a single
 * key.
 */
using System.IO;

using Xunit;

namespace SxDiag.Tests
{
    // IniFile through the Win32 stand-in, as LoadIniSettings uses it
    public class IniFileTests
    {
        [Fact]
        public void Read_ValueListMissingAndBlank()
        {
            IniFile ini = new IniFile(TestUtil.WriteIni(
                "; comment\n[MISC]\nSimulation = 1 \nList=a| b ||c\nBlank=  \n[other]\nkey=x\n"));
            string strValue;
            string[] strValues;

            Assert.True(ini.Read("misc", "SIMULATION", out strValue));
            Assert.Equal("1", strValue);
            Assert.True(ini.Read("MISC", "List", out strValues));
            Assert.Equal(new[] { "a", " b ", "c" }, strValues);
            // "key" exists only under [other], so the lookup stays within the named section and
            // does not find it under MISC.
            Assert.False(ini.Read("MISC", "key", out strValue));
            Assert.Null(strValue);
            Assert.False(ini.Read("MISC", "Blank", out strValues));
            Assert.Null(strValues);
        }

        [Fact]
        public void Write_ThenReadAndDelete()
        {
            string strPath = TestUtil.WriteIni("[General]\nCountry=081\n[MISC]\nSimulation=0\n");
            IniFile ini = new IniFile(strPath);
            string strValue;

            ini.Write("general", "COUNTRY", "001");
            ini.Write("General", "List", new[] { "a ", null, "b" });
            ini.Write("New", "Key", "v");
            ini.Write("MISC", null, (string)null);

            Assert.True(ini.Read("General", "Country", out strValue));
            Assert.Equal("001", strValue);
            Assert.True(ini.Read("General", "List", out strValue));
            Assert.Equal("a|b", strValue);
            Assert.True(ini.Read("New", "Key", out strValue));
            Assert.False(ini.Read("MISC", "Simulation", out strValue));

            ini.Write("General", "Country", (string)null);
            Assert.False(ini.Read("General", "Country", out strValue));
            Assert.True(ini.Exists());
            Assert.DoesNotContain("MISC", File.ReadAllText(strPath));
        }
    }
}
