/*
 * Loads the defined and actual module lists of one CPU through Config, flags defined modules that
 * are absent from the actual list as not installed, and records failure marks on the modules.
 * Initialize must run before marking or drawing trees. Analysers then call MarkStation once per
 * failure message so each mark's index matches that message's position. The CPU mark methods use
 * the next index without advancing it.
 */
using System.Collections.Generic;

namespace SxConfig
{
    /// <summary>
    /// The defined (CONFIG 1) and actual (CONFIG 0) configuration of the CPU on focus, and the
    /// failure marks that the analysers set on their modules.
    /// </summary>
    public class ConfigUtil
    {
        private const int c_iCpu0SxNo = 254;

        // 数値書式, 直結局番, リモート局番, 形式 (SetStaticText)
        private static string[] s_strStaticTexts = { "D", "{0}", "{0}", "{0}" };

        private Config m_Config;
        private int m_iCpuNo;
        private ModuleType m_mtCpu;
        private bool m_bNoConfigDef;
        private bool m_bNoConfigActual;
        // [0] 実装構成, [1] システム定義
        private List<ModuleInf>[] m_ModuleInfList = new List<ModuleInf>[2];
        // index of the next failure message, in the order they are listed
        private int m_iFailureCount = 0;

        //===================================================================================
        // コンストラクタ
        //===================================================================================
        public ConfigUtil(Config config, int iCpuNo, ModuleType mtCpu, bool bNoConfigDef,
            bool bNoConfigActual)
        {
            m_Config = config;
            m_iCpuNo = iCpuNo;
            m_mtCpu = mtCpu;
            m_bNoConfigDef = bNoConfigDef;
            m_bNoConfigActual = bNoConfigActual;
        }

        //===================================================================================
        // 構成の読み込み: strParams[0] システム定義, [1] 実装 の警告 (正常時 null)
        //===================================================================================
        public bool Initialize(string strWarn, out string[] strParams)
        {
            strParams = new string[2];
            // Both loads receive the same incoming strWarn, so each returned warning builds on
            // that text and not on the other load's result.
            strParams[0] = Load(1, ref m_bNoConfigDef, strWarn);
            strParams[1] = Load(0, ref m_bNoConfigActual, strWarn);

            // a defined module missing from the actual configuration is not installed
            if (!m_bNoConfigDef && !m_bNoConfigActual)
            {
                foreach (ModuleInf mi in m_ModuleInfList[1])
                {
                    mi.m_bNotInstalled = (FindModule(m_ModuleInfList[0], mi.m_iStation) == null);
                }
            }

            // Success also needs a nonzero CPU type, taken from the constructor or looked up at
            // the CPU station.
            return strParams[0] == null && strParams[1] == null && CpuModuleType.Value != 0;
        }

        private string Load(int iKind, ref bool bNoConfig, string strWarn)
        {
            // A flag already set at construction skips reading, leaves that list null, and counts
            // as success.
            if (bNoConfig || m_Config.Read(iKind, out m_ModuleInfList[iKind], ref strWarn))
            {
                return null;
            }
            bNoConfig = true;
            return strWarn;
        }

        private static ModuleInf FindModule(List<ModuleInf> list, int iStation)
        {
            // A null list, which is an unloaded configuration, finds nothing.
            return (list == null) ? null : list.Find(mi => mi.m_iStation == iStation);
        }

        //===================================================================================
        // プロパティ
        //===================================================================================
        public ModuleType CpuModuleType
        {
            get
            {
                // A type given at construction takes precedence over the one in the configuration;
                // 0 means unknown.
                if (m_mtCpu.Value != 0)
                {
                    return m_mtCpu;
                }
                ModuleInf mi = FindModule(ValidModuleInfList, CpuStation);
                return new ModuleType((mi == null) ? 0 : mi.m_iTypeCode);
            }
        }

        internal int CpuStation
        {
            get
            {
                // For example, CPU 0 is station 254 and CPU 1 is station 253.
                return c_iCpu0SxNo - m_iCpuNo;
            }
        }

        public bool NoDefinedConfig
        {
            get
            {
                return m_bNoConfigDef;
            }
        }

        public bool NoActualConfig
        {
            get
            {
                return m_bNoConfigActual;
            }
        }

        public bool NoConfigAvailable
        {
            get
            {
                return m_bNoConfigDef && m_bNoConfigActual;
            }
        }

        public List<ModuleInf>[] ModuleInfList
        {
            get
            {
                return m_ModuleInfList;
            }
        }

        public List<ModuleInf> ValidModuleInfList
        {
            get
            {
                // Falls back to the actual list when there is no definition; with neither list
                // loaded, this returns null.
                return m_bNoConfigDef ? m_ModuleInfList[0] : m_ModuleInfList[1];
            }
        }

        internal static string[] StaticTexts
        {
            get
            {
                return s_strStaticTexts;
            }
        }

        public static void SetStaticText(string[] strTexts)
        {
            // Replaces the array shared by every instance. GetNodeText reads indices 0 to 3, so
            // the array needs at least four entries.
            s_strStaticTexts = strTexts;
        }

        //===================================================================================
        // 異常マーク
        //===================================================================================
        // marks the module of one failure message (the next in the list)
        internal void MarkStation(int iStation, bool bHeavy)
        {
            // Post-increment: the first message gets index 0, the next one index 1.
            Mark(iStation, bHeavy, m_iFailureCount++);
        }

        public void SetHFMarkOnCPU()
        {
            // The index equals the one the next MarkStation will take, so that message shares it.
            Mark(CpuStation, true, m_iFailureCount);
        }

        public void SetLFMarkOnCPU()
        {
            Mark(CpuStation, false, m_iFailureCount);
        }

        private void Mark(int iStation, bool bHeavy, int iIndex)
        {
            // Marks the matching module in both lists, so the failure shows in either tree. A
            // station found in neither list is ignored, although MarkStation still advances the
            // count.
            foreach (List<ModuleInf> list in m_ModuleInfList)
            {
                ModuleInf mi = FindModule(list, iStation);
                if (mi != null)
                {
                    // Flags only accumulate. A module hit by both severities gets mark 3 in
                    // ImageIndex.
                    mi.m_bHeavyFailure |= bHeavy;
                    mi.m_bLightFailure |= !bHeavy;
                    mi.m_lstFailureIndex.Add(iIndex);
                }
            }
        }
    }
}
