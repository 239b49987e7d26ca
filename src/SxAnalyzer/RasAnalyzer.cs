/*
 * Turns the tracer's current failure into display messages and marks the affected modules in a
 * ConfigUtil. The factory picks the analyser by the name the tracer recorded for that failure:
 * "STATION" gives StationAnalyzer, and any other value, null included, gives the plain one. CFU
 * must be set before Analyze because both analysers mark through it, and each mark takes the next
 * failure index, so marks follow the order of the messages.
 */
using System;
using System.Collections.Generic;

using SxConfig;
using SxRas;

namespace SxAnalyzer
{
    /// <summary>
    /// Analyses the tracer's current failure into failure messages and marks their modules.
    /// </summary>
    public interface IRasAnalyzer
    {
        ConfigUtil CFU { get; set; }

        bool Analyze(out List<FailureMessage> messages, ref string strWarn);
    }

    /// <summary>
    /// Picks the analyser for the tracer's current failure.
    /// </summary>
    public static class RasAnalyzerFactory
    {
        private const string c_strStation = "STATION";

        public static IRasAnalyzer CreateAnalyzer(SMTracer tracer, RasFiles rasFiles, MessageDB msgDB)
        {
            // String == is an ordinal, case-sensitive comparison, so a null CurrentAnalyzer (a
            // dictionary line without a third field) gets the plain analyser.
            if (tracer.CurrentAnalyzer == c_strStation)
            {
                return new StationAnalyzer(tracer, rasFiles, msgDB);
            }
            return new PlainAnalyzer(tracer, msgDB);
        }
    }

    //=======================================================================================
    // 一般の異常: MDB のメッセージ 1 件、CPU にマーク
    //=======================================================================================
    internal class PlainAnalyzer : IRasAnalyzer
    {
        protected SMTracer m_Tracer;
        protected MessageDB m_MsgDB;
        private ConfigUtil m_CFU = null;

        internal PlainAnalyzer(SMTracer tracer, MessageDB msgDB)
        {
            m_Tracer = tracer;
            m_MsgDB = msgDB;
        }

        public ConfigUtil CFU
        {
            get
            {
                return m_CFU;
            }
            set
            {
                m_CFU = value;
            }
        }

        public virtual bool Analyze(out List<FailureMessage> messages, ref string strWarn)
        {
            messages = null;
            string strText = null;
            // Without a message definition nothing is marked, messages stays null, and strWarn
            // names the missing id.
            if (!GetMessage(out strText, ref strWarn))
            {
                return false;
            }
            messages = new List<FailureMessage>();
            messages.Add(new FailureMessage(strText, m_Tracer.CurrentID, m_Tracer.CurrentHeavy));
            // The plain analyser attributes the failure to the CPU's own station, which is 254
            // minus the CPU number.
            m_CFU.MarkStation(m_CFU.CpuStation, m_Tracer.CurrentHeavy);
            return true;
        }

        protected bool GetMessage(out string strText, ref string strWarn)
        {
            if (m_MsgDB.GetMessage(m_Tracer.CurrentID, out strText))
            {
                return true;
            }
            // This assignment replaces any earlier warning text instead of appending to it.
            strWarn = "??ERR_NO_MESSAGE_DEF," + m_Tracer.CurrentID;
            return false;
        }
    }

    //=======================================================================================
    // 局異常: RAS #2C (重) / #2D (軽) のセットされたビットごとに局番のメッセージ
    //=======================================================================================
    internal class StationAnalyzer : PlainAnalyzer
    {
        private RasFiles m_RasFiles;

        internal StationAnalyzer(SMTracer tracer, RasFiles rasFiles, MessageDB msgDB)
            : base(tracer, msgDB)
        {
            m_RasFiles = rasFiles;
        }

        public override bool Analyze(out List<FailureMessage> messages, ref string strWarn)
        {
            messages = null;
            ushort[] data = null;
            string strText = null;
            bool bHeavy = m_Tracer.CurrentHeavy;
            // Heavy failures read RAS block 0x2C and light ones 0x2D, for the tracer's history
            // entry. Because of short-circuiting, a failed read skips the message lookup, and
            // either failure returns false with messages null.
            if (!m_RasFiles.ReadRASFile(bHeavy ? 0x2C : 0x2D, m_Tracer.History, out data, ref strWarn)
                || !GetMessage(out strText, ref strWarn))
            {
                return false;
            }

            messages = new List<FailureMessage>();
            // Each word holds 16 station bits, so two words cover stations 0 to 31.
            for (int iStation = 0; iStation < data.Length * 16; iStation++)
            {
                if (new RasAddr(iStation).IsSetIn(data))
                {
                    // One message and one mark are made per set bit. With no bit set, the result
                    // is an empty list and the method still returns true.
                    messages.Add(new FailureMessage(String.Format(strText, iStation),
                        m_Tracer.CurrentID, bHeavy));
                    // Each call advances ConfigUtil's failure index, which keeps the marks in step
                    // with the positions in messages.
                    CFU.MarkStation(iStation, bHeavy);
                }
            }
            return true;
        }
    }
}
