// STAND-IN for the controller and its serial link (the real DCI library talks to the PLC, a
// device that is not here). It serves a simulated controller from the folder named by the
// environment variable SXDIAG_PLC, whose files are named and written like RasData/
// (RAS{no:X2}_{history}.txt, CONFIG{kind}.txt: 16-bit words as 4-digit hex). A file PASSWORD in
// that folder makes the defined configuration password protected (error 1052).
using System;
using System.Globalization;
using System.IO;

using SxConfig;

namespace SxDCI
{
    public class DCI
    {
        private const int c_iErrNoController = 1001;
        private const int c_iErrNoData = 1002;
        private const int c_iErrPassword = 1052;

        private string m_strConnect;
        private int m_iDataSize;
        private int m_iTimeout;
        private int m_iConnType;
        private int m_iSxAndMod;
        private uint m_uiExtension;
        private string m_strFolder = null;
        private ModuleType.CpuType m_CpuType = ModuleType.CpuType.SX_UNKNOWN;

        public DCI(string strConnect, int iDataSize, int iTimeout, int iConnType, int iSxAndMod,
            uint uiExtension)
        {
            m_strConnect = strConnect;
            m_iDataSize = iDataSize;
            m_iTimeout = iTimeout;
            m_iConnType = iConnType;
            m_iSxAndMod = iSxAndMod;
            m_uiExtension = uiExtension;
        }

        public ModuleType.CpuType CpuType
        {
            set
            {
                m_CpuType = value;
            }
        }

        public bool Initialize(out int iError)
        {
            m_strFolder = Environment.GetEnvironmentVariable("SXDIAG_PLC");
            iError = (m_strFolder != null && Directory.Exists(m_strFolder)) ? 0 : c_iErrNoController;
            return iError == 0;
        }

        public bool Connect(out int iError)
        {
            iError = 0;
            return true;
        }

        public bool ReadRAS(int iRasNo, int iHistory, out ushort[] data, out int iError)
        {
            return Read("RAS" + iRasNo.ToString("X2") + "_" + iHistory + ".txt", out data, out iError);
        }

        public bool ReadConfigDef(int iKind, out ushort[] data, out int iError)
        {
            if (File.Exists(Path.Combine(m_strFolder, "PASSWORD")))
            {
                data = null;
                iError = c_iErrPassword;
                return false;
            }
            return Read("CONFIG" + iKind + ".txt", out data, out iError);
        }

        public bool ReadConfig(bool bPasswordErr, out ushort[] data, out int iError)
        {
            return Read("CONFIG0.txt", out data, out iError);
        }

        private bool Read(string strName, out ushort[] data, out int iError)
        {
            data = null;
            iError = c_iErrNoData;
            string strPath = Path.Combine(m_strFolder, strName);
            if (!File.Exists(strPath))
            {
                return false;
            }
            string[] strWords = File.ReadAllText(strPath).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            data = Array.ConvertAll(strWords, s => ushort.Parse(s, NumberStyles.AllowHexSpecifier));
            iError = 0;
            return true;
        }
    }
}
