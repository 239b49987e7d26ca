using System.Collections.Generic;

using SxRas;

namespace SxConfig
{
    /// <summary>
    /// One module of a configuration, with the failure marks set on it.
    /// </summary>
    public class ModuleInf
    {
        internal int m_iStation;
        internal int m_iTypeCode;
        internal int m_iParent;           // 親局番 (SX バス直結は 0)
        internal string m_strName;
        internal ModuleKind m_Kind;
        internal bool m_bHeavyFailure = false;
        internal bool m_bLightFailure = false;
        internal bool m_bNotInstalled = false;
        internal List<int> m_lstFailureIndex = new List<int>();

        internal int ImageIndex
        {
            get
            {
                int iMark = m_bNotInstalled ? 4
                    : (m_bHeavyFailure && m_bLightFailure) ? 3 : m_bLightFailure ? 2 : m_bHeavyFailure ? 1 : 0;
                return 1 + 5 * (int)m_Kind + iMark;
            }
        }
    }

    /// <summary>
    /// Parses the CONFIG data stored by RasFiles: 3 words a module (station, type code, parent
    /// station or 0 when on the SX bus itself).
    /// </summary>
    public class Config
    {
        private const int c_iModConfWords = 3;

        private RasFiles m_RasFiles;
        private ModuleDB m_ModuleDB;

        //===================================================================================
        // コンストラクタ
        //===================================================================================
        public Config(RasFiles rasFiles, ModuleDB moduleDB)
        {
            m_RasFiles = rasFiles;
            m_ModuleDB = moduleDB;
        }

        //===================================================================================
        // CONFIG ファイルの読み込み (iKind 0: 実装, 1: システム定義)
        //===================================================================================
        internal bool Read(int iKind, out List<ModuleInf> list, ref string strWarn)
        {
            ushort[] data = null;
            list = null;
            if (!m_RasFiles.ReadCONFIGFile(iKind, out data, ref strWarn))
            {
                return false;
            }

            list = new List<ModuleInf>();
            for (int i = 0; i + c_iModConfWords <= data.Length; i += c_iModConfWords)
            {
                // an empty slot has no type code
                if (data[i + 1] == 0)
                {
                    continue;
                }
                ModuleInf mi = new ModuleInf();
                mi.m_iStation = data[i];
                mi.m_iTypeCode = data[i + 1];
                mi.m_iParent = data[i + 2];
                mi.m_strName = m_ModuleDB.GetName(mi.m_iTypeCode);
                mi.m_Kind = m_ModuleDB.GetKind(mi.m_iTypeCode);
                list.Add(mi);
            }
            return true;
        }
    }
}
