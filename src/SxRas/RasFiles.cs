/*
 * Keeps copies of the controller's RAS blocks and configuration blocks as text files in a RasData
 * folder beside the executable, and builds the paths of the per-CPU DB files under a DB folder.
 * WriteWords stores block words as four-digit hex, eight to a line, and ReadWords reads them back
 * with any whitespace between words. ReadDBLines reads a DB file line by line into tab-split
 * fields, and ReadDBTable turns those fields into a keyed table. A read failure is reported
 * through a format string from the caller, which gets the file path.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

using SxConfig;

namespace SxRas
{
    /// <summary>
    /// Stores the RAS blocks and configurations read from the controller as text files under
    /// RasData beside the exe (16-bit words as 4-digit hex), and knows where each DB lies.
    /// </summary>
    public class RasFiles
    {
        private const string c_strRasData = "RasData";
        private const string c_strDB = "DB";
        /// <summary>
        /// Sets only the layout of written files, since every reader here splits on any whitespace.
        /// </summary>
        private const int c_iWordsPerLine = 8;

        private string m_strExeDir;
        private string m_strRasDataDir;
        private string m_strLanguage;

        //===================================================================================
        // コンストラクタ
        //===================================================================================
        public RasFiles(string strExePath, string strCountry)
        {
            // GetFullPath runs first so that a relative exe path still gives an absolute directory
            // for every path built later.
            m_strExeDir = Path.GetDirectoryName(Path.GetFullPath(strExePath));
            m_strRasDataDir = Path.Combine(m_strExeDir, c_strRasData);
            // Country "081" reads the Japanese DB texts, any other country the English ones.
            m_strLanguage = (strCountry == "081") ? "ja" : "en";
        }

        //===================================================================================
        // RasData フォルダの作成
        //===================================================================================
        public void RestoreRasDataDir()
        {
            // This must run before the first write, because File.WriteAllText does not create
            // folders. CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(m_strRasDataDir);
        }

        //===================================================================================
        // RAS / CONFIG ファイルの読み書き
        //===================================================================================
        public bool ReadRASFile(int iRasNo, int iHistory, out ushort[] data, ref string strWarn)
        {
            return ReadWords(GetRasPath(iRasNo, iHistory), out data, ref strWarn);
        }

        public bool WriteRASFile(int iRasNo, int iHistory, ushort[] data, ref string strMSG)
        {
            return WriteWords(GetRasPath(iRasNo, iHistory), data, ref strMSG);
        }

        public bool ReadCONFIGFile(int iKind, out ushort[] data, ref string strMSG)
        {
            return ReadWords(GetConfigPath(iKind), out data, ref strMSG);
        }

        public bool WriteCONFIGFile(int iKind, ushort[] data, ref string strMSG)
        {
            return WriteWords(GetConfigPath(iKind), data, ref strMSG);
        }

        private string GetRasPath(int iRasNo, int iHistory)
        {
            // The block number is written as two hex digits and the history in decimal: block 0x2C
            // with history 1 gives RAS2C_1.txt.
            return Path.Combine(m_strRasDataDir, "RAS" + iRasNo.ToString("X2") + "_" + iHistory + ".txt");
        }

        private string GetConfigPath(int iKind)
        {
            return Path.Combine(m_strRasDataDir, "CONFIG" + iKind + ".txt");
        }

        /// <summary>
        /// On a missing or unreadable file: data null, false, and strWarn used as a format with
        /// the path as {0} (or, when null, the error's own message).
        /// </summary>
        private static bool ReadWords(string strPath, out ushort[] data, ref string strWarn)
        {
            data = null;
            try
            {
                // A null separator array splits on any whitespace, and RemoveEmptyEntries drops
                // the gaps at line ends. An empty file therefore gives an empty block, not a
                // failure.
                string[] strWords = File.ReadAllText(strPath).Split((char[])null,
                    StringSplitOptions.RemoveEmptyEntries);
                ushort[] words = new ushort[strWords.Length];
                for (int i = 0; i < strWords.Length; i++)
                {
                    // A token that is not hex, or that is larger than FFFF, throws. The catch
                    // below then returns false, just as for a missing file.
                    words[i] = ushort.Parse(strWords[i], NumberStyles.AllowHexSpecifier);
                }
                // The block is assigned only after every word has parsed, so a failed read leaves
                // the caller with null rather than part of a block.
                data = words;
                return true;
            }
            catch (Exception ex)
            {
                strWarn = FormatWarn(strWarn, strPath, ex);
                return false;
            }
        }

        // the caller's "no such file" text with the path as {0}, else the error's own message
        internal static string FormatWarn(string strWarn, string strPath, Exception ex)
        {
            // A non-null strWarn is used as a format with the path as {0}: "missing {0}" becomes
            // "missing " followed by the full path. A null strWarn is replaced by the exception's
            // message.
            return (strWarn != null) ? String.Format(strWarn, strPath) : ex.Message;
        }

        private static bool WriteWords(string strPath, ushort[] data, ref string strMSG)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                sb.Append(data[i].ToString("X4"));
                // Every eighth word ends its line. Eight words make one line ending in a newline,
                // and ten words add a second line of two words that ends in a space.
                sb.Append(((i + 1) % c_iWordsPerLine == 0) ? Environment.NewLine : " ");
            }
            // Only the file write is inside the try. When it fails, strMSG receives the exception
            // message and the method returns false.
            try
            {
                File.WriteAllText(strPath, sb.ToString());
                return true;
            }
            catch (Exception ex)
            {
                strMSG = ex.Message;
                return false;
            }
        }

        //===================================================================================
        // DB ファイルの読み込み (タブ区切り、';' で始まる行はコメント)
        //===================================================================================
        internal static bool ReadDBLines(string strPath, out List<string[]> lines, ref string strWarn)
        {
            // The list is created before the read, so on failure the caller gets an empty list
            // rather than null.
            lines = new List<string[]>();
            try
            {
                foreach (string strLine in File.ReadAllLines(strPath))
                {
                    // Blank lines, and lines whose first non-space character is ';', are skipped.
                    // Other lines are split whole, so two tabs in a row give an empty field.
                    if (strLine.Trim().Length == 0 || strLine.TrimStart().StartsWith(";"))
                    {
                        continue;
                    }
                    lines.Add(strLine.Split('\t'));
                }
                return true;
            }
            catch (Exception ex)
            {
                strWarn = FormatWarn(strWarn, strPath, ex);
                return false;
            }
        }

        // a DB read into a table, one entry a line, replacing what the table held
        internal static bool ReadDBTable<TKey, TValue>(string strPath, Dictionary<TKey, TValue> table,
            Func<string[], TKey> key, Func<string[], TValue> value, ref string strWarn)
        {
            List<string[]> lines = null;
            if (!ReadDBLines(strPath, out lines, ref strWarn))
            {
                return false;
            }
            // The table is cleared only after the file has been read, so a failed load keeps the
            // old entries. Within the file, a later line with the same key overwrites an earlier
            // one.
            table.Clear();
            foreach (string[] strFields in lines)
            {
                table[key(strFields)] = value(strFields);
            }
            return true;
        }

        //===================================================================================
        // DB のパス
        //===================================================================================
        public string GetDictionaryPath(ModuleType.CpuType cpu)
        {
            return Path.Combine(GetCpuDir(cpu), "CPU.dic");
        }

        public string GetCDBIPath(ModuleType.CpuType cpu)
        {
            return Path.Combine(GetCpuDir(cpu), "CHK.cdbi");
        }

        public string GetMDBPath(ModuleType.CpuType cpu)
        {
            // The message, check-item definition and HFF files sit in a language subfolder chosen
            // by country. The dictionary and the check-item index are shared by both languages.
            return Path.Combine(GetCpuDir(cpu), m_strLanguage, "MSG.mdb");
        }

        public string GetCDBDPath(ModuleType.CpuType cpu)
        {
            return Path.Combine(GetCpuDir(cpu), m_strLanguage, "CHK.cdbd");
        }

        public string GetHFFDBPath(ModuleType.CpuType cpu)
        {
            return Path.Combine(GetCpuDir(cpu), m_strLanguage, "HFF.hdb");
        }

        public string GetHffStylePath()
        {
            // The style sheet is the same for all CPUs and languages, so it lies directly in the
            // DB folder.
            return Path.Combine(m_strExeDir, c_strDB, "HFF.css");
        }

        private string GetCpuDir(ModuleType.CpuType cpu)
        {
            // SX_SPH200 -> DB/SPH200
            return Path.Combine(m_strExeDir, c_strDB, cpu.ToString().Substring(3));
        }
    }
}
