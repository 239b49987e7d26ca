/*
 * Maps module type codes to a display name and a ModuleKind from a fixed static table. The kind
 * then selects the module's tree image group and whether ConfigTree treats it as a board. An
 * unknown code gets its number as its name, in hex when HexNotation is set, and the SXUNIT kind.
 */
using System.Collections.Generic;

namespace SxConfig
{
    /// <summary>
    /// Kinds of module; the order is that of the image list's groups (five images a kind after
    /// the root image: normal, HF, LF, LHF, NI).
    /// </summary>
    public enum ModuleKind
    {
        /// <summary>
        /// The order matters because ImageIndex is 1 + 5*kind + mark. For example, PIO (5) with a
        /// light failure (2) uses image 28.
        /// </summary>
        COM, CPU, FUNC, HIKARI, IOTRM, PIO, POS, RMMST, RMSLV, SXUNIT, BOARD_CPU, BOARD_EX, BOARD_OP
    }

    /// <summary>
    /// Built-in table of module type codes: name and kind.
    /// </summary>
    public class ModuleDB
    {
        /// <summary>
        /// A single static table shared by every instance; only the hex setting belongs to each
        /// instance.
        /// </summary>
        private static readonly Dictionary<int, KeyValuePair<string, ModuleKind>> s_Table =
            new Dictionary<int, KeyValuePair<string, ModuleKind>>
        {
            { ModuleType.c_iSPH200, Entry("SPH200", ModuleKind.CPU) },
            { ModuleType.c_iSPU200, Entry("SPU200", ModuleKind.CPU) },
            { 0x3101, Entry("DI 32", ModuleKind.PIO) },
            { 0x3102, Entry("DO 32", ModuleKind.PIO) },
            { 0x3201, Entry("AI 4ch", ModuleKind.FUNC) },
            { 0x3301, Entry("POS 2ax", ModuleKind.POS) },
            { 0x3401, Entry("COM 2ch", ModuleKind.COM) },
            { 0x3501, Entry("REMOTE MASTER", ModuleKind.RMMST) },
            { 0x3502, Entry("REMOTE SLAVE", ModuleKind.RMSLV) },
            { 0x3601, Entry("OPTICAL LINK", ModuleKind.HIKARI) },
            { 0x3701, Entry("IO TERMINAL 16", ModuleKind.IOTRM) },
            { 0x3801, Entry("SX UNIT", ModuleKind.SXUNIT) },
            { 0x3901, Entry("CPU BOARD", ModuleKind.BOARD_CPU) },
            { 0x3902, Entry("EXT BOARD", ModuleKind.BOARD_EX) },
            { 0x3903, Entry("OPTION BOARD", ModuleKind.BOARD_OP) },
        };

        private bool m_bHexNotation = false;

        private static KeyValuePair<string, ModuleKind> Entry(string strName, ModuleKind kind)
        {
            return new KeyValuePair<string, ModuleKind>(strName, kind);
        }

        //===================================================================================
        // プロパティ
        //===================================================================================
        public bool HexNotation
        {
            set
            {
                m_bHexNotation = value;
            }
        }

        //===================================================================================
        // 形式コードから名称・種別を取得 (未知のコードはその数値、種別は SX ユニット)
        //===================================================================================
        internal string GetName(int iCode)
        {
            KeyValuePair<string, ModuleKind> entry;
            if (s_Table.TryGetValue(iCode, out entry))
            {
                return entry.Key;
            }
            // For example, unknown code 0x3103 shows as "3103" in hex mode or "12547" in decimal.
            return m_bHexNotation ? iCode.ToString("X4") : iCode.ToString();
        }

        internal ModuleKind GetKind(int iCode)
        {
            KeyValuePair<string, ModuleKind> entry;
            return s_Table.TryGetValue(iCode, out entry) ? entry.Value : ModuleKind.SXUNIT;
        }
    }
}
