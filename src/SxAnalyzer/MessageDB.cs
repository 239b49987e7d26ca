/*
 * Maps failure ids to message texts loaded from a tab-separated file. FailureMessage carries one
 * resulting failure as a read-only text, id and heavy flag. The analysers read texts through
 * GetMessage and build FailureMessage objects that keep the id and severity next to the formatted
 * text.
 */
using System.Collections.Generic;

using SxRas;

namespace SxAnalyzer
{
    /// <summary>
    /// Failure message texts by failure id (MSG.mdb line: "id&lt;TAB&gt;text").
    /// </summary>
    public class MessageDB
    {
        private Dictionary<int, string> m_Messages = new Dictionary<int, string>();

        public bool LoadMessageDB(string strPath, ref string strWarn)
        {
            // The id column is parsed as decimal, and the text is stored unformatted because
            // StationAnalyzer later passes it to String.Format with the station number as {0}.
            return RasFiles.ReadDBTable(strPath, m_Messages, f => int.Parse(f[0]), f => f[1], ref strWarn);
        }

        internal bool GetMessage(int iID, out string strMessage)
        {
            // On an unknown id this returns false and strMessage is null.
            return m_Messages.TryGetValue(iID, out strMessage);
        }
    }

    /// <summary>
    /// One failure in the failure list.
    /// </summary>
    public class FailureMessage
    {
        private string m_strMessage;
        private int m_iID;
        private bool m_bHeavyFailure;

        public FailureMessage(string strMessage, int iID, bool bHeavyFailure)
        {
            m_strMessage = strMessage;
            m_iID = iID;
            m_bHeavyFailure = bHeavyFailure;
        }

        public string Message
        {
            get
            {
                return m_strMessage;
            }
        }

        public int ID
        {
            get
            {
                return m_iID;
            }
        }

        public bool HeavyFailure
        {
            get
            {
                return m_bHeavyFailure;
            }
        }
    }
}
