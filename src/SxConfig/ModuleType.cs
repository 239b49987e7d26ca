/*
 * Wraps a raw module type code and classifies it as one of two known CPU types or unknown. The
 * same constants are the CPU keys in ModuleDB's table. ConfigUtil uses value 0 for a CPU type it
 * could not find.
 */
namespace SxConfig
{
    /// <summary>
    /// A module type code as the controller reports it (RAS #01 word 0, CONFIG type words), and
    /// the CPU type it stands for.
    /// </summary>
    public class ModuleType
    {
        public enum CpuType
        {
            SX_UNKNOWN,
            SX_SPH200,
            SX_SPU200
        }

        internal const int c_iSPH200 = 0x2011;
        internal const int c_iSPU200 = 0x2012;

        private int m_iValue;

        //===================================================================================
        // コンストラクタ
        //===================================================================================
        public ModuleType(int iValue)
        {
            m_iValue = iValue;
        }

        //===================================================================================
        // プロパティ
        //===================================================================================
        public int Value
        {
            get
            {
                return m_iValue;
            }
        }

        public CpuType CPUType
        {
            get
            {
                // Any other code, including 0 and non-CPU modules, gives SX_UNKNOWN.
                switch (m_iValue)
                {
                    case c_iSPH200:
                        return CpuType.SX_SPH200;
                    case c_iSPU200:
                        return CpuType.SX_SPU200;
                    default:
                        return CpuType.SX_UNKNOWN;
                }
            }
        }
    }
}
