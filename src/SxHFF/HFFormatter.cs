/*
 * Renders a heavy failure record as an HTML page with a title picked by the record's first word, a
 * timestamp, and a table of labelled words. The factory holds shared static state, the style sheet
 * and the undetermined-value text, which should be set before formatting. LoadDB reads a file in
 * which each code line opens a group and the offset lines after it add labels to that group, so
 * Format can look up the title and fields by code.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;

using SxConfig;
using SxRas;

namespace SxHFF
{
    /// <summary>
    /// Formats the heavy failure record (RAS #21) as HTML.
    /// </summary>
    public interface IHFFormatter
    {
        bool LoadDB(string strPath, ref string strWarn);

        HFFormatterFactory.FormatError Format(ushort[] ras21, DateTime dt, out string strHtml,
            HFFormatterFactory.LoaderDisplayMode mode);
    }

    /// <summary>
    /// Creates the formatter and holds what all formatters share: the style sheet and the text
    /// for a value that cannot be determined.
    /// </summary>
    public static class HFFormatterFactory
    {
        public enum LoaderDisplayMode
        {
            Decimal,
            Hexaedecimal
        }

        public enum FormatError
        {
            Success,
            NoMessageDefinition
        }

        private static string s_strStyle = "";
        private static string[] s_strStaticTexts = { "?" };

        public static IHFFormatter CreateFormatter(ModuleType.CpuType cpu)
        {
            // The CPU type is not consulted. Each call returns a new formatter that needs its own
            // LoadDB.
            return new HFFormatter();
        }

        public static bool LoadStyle(string strPath, ref string strWarn)
        {
            try
            {
                // On failure the previous style stays in place and strWarn is replaced by
                // RasFiles.FormatWarn's result.
                s_strStyle = File.ReadAllText(strPath);
                return true;
            }
            catch (Exception ex)
            {
                strWarn = RasFiles.FormatWarn(strWarn, strPath, ex);
                return false;
            }
        }

        public static void SetStaticText(string[] strTexts)
        {
            s_strStaticTexts = strTexts;
        }

        //===================================================================================
        // RAS #28: 年, 月, 日, 時, 分, 秒
        //===================================================================================
        public static DateTime GetDateTime(ushort[] ras28)
        {
            // Takes words 0 to 5 as they are; an out-of-range value makes the DateTime constructor
            // throw ArgumentOutOfRangeException.
            return new DateTime(ras28[0], ras28[1], ras28[2], ras28[3], ras28[4], ras28[5]);
        }

        internal static string Style
        {
            get
            {
                return s_strStyle;
            }
        }

        internal static string CouldNotDetermine
        {
            get
            {
                return s_strStaticTexts[0];
            }
        }
    }

    /// <summary>
    /// HFF.hdb: "code(hex)&lt;TAB&gt;title", then "+offset&lt;TAB&gt;label" lines of that code.
    /// </summary>
    internal class HFFormatter : IHFFormatter
    {
        private Dictionary<int, string> m_Titles = new Dictionary<int, string>();
        private Dictionary<int, List<KeyValuePair<int, string>>> m_Fields =
            new Dictionary<int, List<KeyValuePair<int, string>>>();

        public bool LoadDB(string strPath, ref string strWarn)
        {
            List<string[]> lines = null;
            if (!RasFiles.ReadDBLines(strPath, out lines, ref strWarn))
            {
                return false;
            }
            List<KeyValuePair<int, string>> fields = null;
            foreach (string[] strFields in lines)
            {
                // An offset line belongs to the most recent code line. fields is the same list
                // stored in m_Fields, so adding here fills that code's list.
                if (strFields[0].StartsWith("+"))
                {
                    // The offset is decimal while the code is hex, so "+3" labels word 3.
                    fields.Add(new KeyValuePair<int, string>(int.Parse(strFields[0].Substring(1)), strFields[1]));
                }
                else
                {
                    int iCode = int.Parse(strFields[0], NumberStyles.AllowHexSpecifier);
                    // A repeated code replaces the earlier title and starts a new, empty field
                    // list.
                    m_Titles[iCode] = strFields[1];
                    fields = new List<KeyValuePair<int, string>>();
                    m_Fields[iCode] = fields;
                }
            }
            return true;
        }

        public HFFormatterFactory.FormatError Format(ushort[] ras21, DateTime dt, out string strHtml,
            HFFormatterFactory.LoaderDisplayMode mode)
        {
            HFFormatterFactory.FormatError ret = HFFormatterFactory.FormatError.Success;
            string strTitle = null;
            List<KeyValuePair<int, string>> fields = null;
            if (!m_Titles.TryGetValue(ras21[0], out strTitle))
            {
                // an unknown code still lists the raw words
                ret = HFFormatterFactory.FormatError.NoMessageDefinition;
                // For example, code 0x12 is shown as "0x0012".
                strTitle = "0x" + ras21[0].ToString("X4");
                fields = new List<KeyValuePair<int, string>>();
                // Labels every word by its offset, word 0 included.
                for (int i = 0; i < ras21.Length; i++)
                {
                    fields.Add(new KeyValuePair<int, string>(i, "+" + i));
                }
            }
            else
            {
                fields = m_Fields[ras21[0]];
            }

            StringBuilder sb = new StringBuilder();
            // The style is inserted as it is; only the title, labels and values are HTML-encoded.
            sb.Append("<html><head><meta charset=\"utf-8\"><style>").Append(HFFormatterFactory.Style);
            sb.Append("</style></head><body>\n<h1>").Append(WebUtility.HtmlEncode(strTitle)).Append("</h1>\n");
            // In a .NET custom format, '/' and ':' become the current culture's date and time
            // separators.
            sb.Append("<p class=\"time\">").Append(dt.ToString("yyyy/MM/dd HH:mm:ss")).Append("</p>\n<table>\n");
            foreach (KeyValuePair<int, string> field in fields)
            {
                string strValue = HFFormatterFactory.CouldNotDetermine;
                // A label whose offset lies past the end of the record shows the CouldNotDetermine
                // text.
                if (field.Key < ras21.Length)
                {
                    // For example, word 255 shows as "0x00FF" in hexadecimal mode and "255" in
                    // decimal.
                    strValue = (mode == HFFormatterFactory.LoaderDisplayMode.Hexaedecimal)
                        ? "0x" + ras21[field.Key].ToString("X4") : ras21[field.Key].ToString();
                }
                sb.Append("<tr><th>").Append(WebUtility.HtmlEncode(field.Value)).Append("</th><td>");
                sb.Append(WebUtility.HtmlEncode(strValue)).Append("</td></tr>\n");
            }
            sb.Append("</table>\n</body></html>\n");
            strHtml = sb.ToString();
            return ret;
        }
    }
}
