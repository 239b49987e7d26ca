/*
 * Reads and writes string values in an INI file through the Windows profile-string API, always
 * using the path given at construction. A single-value Read trims the result and treats a missing
 * or blank value as failure, returning null. Arrays are stored as one string joined with '|'. The
 * array Write and array Read form a pair: the array Read builds on the single-value Read and
 * splits on that separator.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace SxDiag
{
    class IniFile
    {
        /// <summary>
        /// Buffer size in characters passed to GetPrivateProfileString; a value longer than this
        /// comes back cut to fit the buffer.
        /// </summary>
        private const int STR_MAX_LEN = 1024;               // 文字列の最大長
        private string m_strIniFilePath = null;             // INIファイルのパス

        #region Win32API
        // 文字列取得
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetPrivateProfileString(
            string strSection,
            string strKeyName,
            string strDefault,
            StringBuilder strReturned,
            int iBufferSize,
            string strIniFilePath);

        // 文字列書込
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int WritePrivateProfileString(
            string strSection,
            string strKeyName,
            string strToSet,
            string strIniFilePath);
        #endregion

        //===================================================================================
        // コンストラクタ
        //===================================================================================
        internal IniFile(string strIniFilePath)
        {
            // The path is stored unchanged and used by every later Exists, Read and Write call.
            m_strIniFilePath = strIniFilePath;
        }

        //===================================================================================
        // 存在確認
        //===================================================================================
        internal bool Exists(
        )
        {
            // Only reports whether the file is present; Read and Write do not call this
            // themselves.
            FileInfo fi = new FileInfo(m_strIniFilePath);
            return fi.Exists;
        }

        //===================================================================================
        // iniファイルから文字列を１つだけ取得
        //===================================================================================
        internal bool Read(string strSection, string strKeyName, out string strEntry)
        {
            // The empty default passed below means a missing section or key yields an empty
            // string, which the following checks turn into a false result.
            StringBuilder sb = new StringBuilder(STR_MAX_LEN);

            // sb に値を格納
            GetPrivateProfileString(strSection, strKeyName, "", sb, sb.Capacity, m_strIniFilePath);

            // out引数に格納
            strEntry = sb.ToString();

            if (strEntry is null)
            {
                return false;
            }

            // 空白を除去
            strEntry = strEntry.Trim();

            // 戻り値チェック
            if (!string.IsNullOrEmpty(strEntry))
            {
                return true;
            }
            else
            {
                // Blank or whitespace-only values are reported like missing ones: for example, a
                // value of "   " trims to "" and ends here with a null value and false.
                strEntry = null;
                return false;
            }
        }

        //===================================================================================
        // iniファイルから取得（配列）
        //===================================================================================
        internal bool Read(string strSection, string strKeyName, out string[] strEntries)
        {
            // Set first so the out value is null on every false return.
            strEntries = null;
            string[] strSeparator = { "|" };    // 区切り文字

            // 文字列を１つ取得
            if (!Read(strSection, strKeyName, out string strEntry))
            {
                // Missing or blank values end here, with strEntries still null.
                return false;
            }

            // 区切り文字で分解
            strEntries = strEntry.Split(strSeparator, StringSplitOptions.RemoveEmptyEntries);

            // 戻り値チェック
            if (strEntries.Length == 0)
            {
                // Reached when the value holds only separators: for example, "||" splits to no
                // entries.
                strEntries = null;
                return false;
            }
            else
            {
                // Split pieces keep their own surrounding spaces, because only the whole value was
                // trimmed; for example, "a | b" returns "a " and " b".
                return true;
            }
        }


        //===================================================================================
        // iniファイルに値を書き込み
        //===================================================================================
        internal void Write(string strSection, string strKeyName, string strEntry)
        {
            // The API's return value is not checked, so this method gives the caller no sign of
            // whether the write succeeded.
            WritePrivateProfileString(strSection, strKeyName, strEntry, m_strIniFilePath);
        }

        // 配列を一つの文字列にして書き込み
        internal void Write(string strSection, string strKeyName, string[] strEntries)
        {
            // Joins the non-null entries, each trimmed, with '|' in the format the array Read
            // splits: for example, {" a", null, "b "} becomes "a|b".
            StringBuilder sb = new StringBuilder();
            // Stays true until the first non-null entry, so no separator comes before it; an empty
            // array, or one holding only nulls, writes an empty string.
            bool bNothing = true;

            foreach (string strEntry in strEntries)
            {
                if (strEntry != null)
                {
                    if (bNothing == false)
                    {
                        sb.Append("|");
                    }
                    // An entry that trims to empty still adds a separator, so {"a", " "} is
                    // written as "a|", which the array Read returns as just {"a"}.
                    sb.Append(strEntry.Trim());
                    bNothing = false;
                }
            }

            // 文字列を書き込み
            Write(strSection, strKeyName, sb.ToString());
        }
    }
}
