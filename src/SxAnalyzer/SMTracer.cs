/*
 * Walks a tree of status bits in the RAS #20 words, guided by a dictionary. Each dictionary entry
 * maps a bit either to a status word to descend into, or to a failure id with an optional analyser
 * name. Trace(false) rebuilds the whole result list, heavy root first and then light root, and
 * returns its first entry; each later Trace(true) returns the next entry, and 0 once the list is
 * used up. A positive result also sets CurrentID, CurrentHeavy and CurrentAnalyzer, which the
 * analysers read next.
 */
using System.Collections.Generic;

using SxRas;

namespace SxAnalyzer
{
    /// <summary>
    /// Traces the set bits of the RAS #20 status words through the CPU's dictionary, depth first
    /// from the heavy failure root, then from the light failure root.
    /// Dictionary line: "word-bit&lt;TAB&gt;W&lt;n&gt;" (the bit summarises status word n) or
    /// "word-bit&lt;TAB&gt;failure id[&lt;TAB&gt;analyser]".
    /// </summary>
    public class SMTracer
    {
        private const string c_strWordRef = "W";

        private ushort[] m_usData;
        private RasAddr m_Hptr;
        private RasAddr m_Lptr;
        private int m_iHistory = 0;
        /// <summary>
        /// Keyed by bit address. The value keeps every field of the line, so [1] is the target and
        /// [2] the optional analyser.
        /// </summary>
        private Dictionary<int, string[]> m_Dictionary = new Dictionary<int, string[]>();

        // results of the trace and the position of the next one
        private List<int> m_lstResult = new List<int>();
        /// <summary>
        /// The three lists run in parallel: Add appends to all of them, so one index selects an
        /// entry's result, severity and analyser.
        /// </summary>
        private List<bool> m_lstHeavy = new List<bool>();
        private List<string> m_lstAnalyzer = new List<string>();
        private int m_iNext = 0;

        private int m_iCurrentID = 0;
        private bool m_bCurrentHeavy = false;
        private string m_strCurrentAnalyzer = null;

        //===================================================================================
        // コンストラクタ
        //===================================================================================
        public SMTracer(ushort[] data, RasAddr hptr, RasAddr lptr)
        {
            m_usData = data;
            m_Hptr = hptr;
            m_Lptr = lptr;
        }

        //===================================================================================
        // 辞書の読み込み
        //===================================================================================
        public bool LoadDictionary(string strPath, ref string strWarn)
        {
            // The whole field array is stored as the value so that Visit can read the second and
            // third columns.
            return RasFiles.ReadDBTable(strPath, m_Dictionary, f => ParseAddress(f[0]), f => f, ref strWarn);
        }

        // "word-bit" -> word * 16 + bit
        private static int ParseAddress(string strWordBit)
        {
            string[] strAddr = strWordBit.Split('-');
            // Both parts are decimal; "3-5" gives address 3*16+5 = 53.
            return new RasAddr(int.Parse(strAddr[0]), int.Parse(strAddr[1])).Address;
        }

        //===================================================================================
        // プロパティ
        //===================================================================================
        public int History
        {
            get
            {
                return m_iHistory;
            }
            set
            {
                // Only StationAnalyzer reads this value, passing it to RasFiles.ReadRASFile; the
                // trace itself does not use it.
                m_iHistory = value;
            }
        }

        internal int CurrentID
        {
            get
            {
                return m_iCurrentID;
            }
        }

        internal bool CurrentHeavy
        {
            get
            {
                return m_bCurrentHeavy;
            }
        }

        internal string CurrentAnalyzer
        {
            get
            {
                return m_strCurrentAnalyzer;
            }
        }

        //===================================================================================
        // トレース: 異常 ID (> 0)、辞書にないビットは -アドレス、終了は 0
        //===================================================================================
        public int Trace(bool bDiscovered)
        {
            if (!bDiscovered)
            {
                // Clearing first keeps a repeated Trace(false) from appending a second copy of the
                // results.
                m_lstResult.Clear();
                m_lstHeavy.Clear();
                m_lstAnalyzer.Clear();
                m_iNext = 0;
                // Heavy entries come before light ones because the heavy root is visited first.
                Visit(m_Hptr.Address, true);
                Visit(m_Lptr.Address, false);
            }

            if (m_iNext >= m_lstResult.Count)
            {
                return 0;
            }

            int iResult = m_lstResult[m_iNext];
            // A negative entry, a set bit with no definition, leaves the Current properties at the
            // previous failure's values.
            if (iResult > 0)
            {
                m_iCurrentID = iResult;
                m_bCurrentHeavy = m_lstHeavy[m_iNext];
                m_strCurrentAnalyzer = m_lstAnalyzer[m_iNext];
            }
            m_iNext++;
            return iResult;
        }

        private void Visit(int iAddress, bool bHeavy)
        {
            // A clear bit prunes every bit reachable beneath it.
            if (!new RasAddr(iAddress).IsSetIn(m_usData))
            {
                return;
            }

            string[] strFields = null;
            if (!m_Dictionary.TryGetValue(iAddress, out strFields))
            {
                Add(-iAddress, bHeavy, null);
            }
            else if (strFields[1].StartsWith(c_strWordRef))
            {
                // For example, "W12" visits bits 0 to 15 of word 12 recursively, so the
                // depth-first order follows bit order.
                int iWord = int.Parse(strFields[1].Substring(c_strWordRef.Length));
                for (int iBit = 0; iBit < 16; iBit++)
                {
                    Visit(new RasAddr(iWord, iBit).Address, bHeavy);
                }
            }
            else
            {
                // Field 1 is the decimal failure id, and the optional field 2 is the analyser name
                // that RasAnalyzerFactory compares.
                Add(int.Parse(strFields[1]), bHeavy, (strFields.Length > 2) ? strFields[2] : null);
            }
        }

        private void Add(int iResult, bool bHeavy, string strAnalyzer)
        {
            m_lstResult.Add(iResult);
            m_lstHeavy.Add(bHeavy);
            m_lstAnalyzer.Add(strAnalyzer);
        }
    }
}
