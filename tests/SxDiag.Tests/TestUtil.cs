using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using SxConfig;
using SxRas;

namespace SxDiag.Tests
{
    internal static class TestUtil
    {
        internal static readonly string BaseDir = AppDomain.CurrentDomain.BaseDirectory;
        // RasData and DB lie beside this path, as beside the exe
        internal static readonly string ExePath = Path.Combine(BaseDir, "SxDiag.exe");
        // the sample controller of stubs/plc
        internal static readonly string PlcDir = Path.Combine(BaseDir, "plc");

        private const BindingFlags c_Flags = BindingFlags.NonPublic | BindingFlags.Instance;

        internal static object Get(object obj, string strName)
        {
            return obj.GetType().GetField(strName, c_Flags).GetValue(obj);
        }

        internal static void Set(object obj, string strName, object value)
        {
            obj.GetType().GetField(strName, c_Flags).SetValue(obj, value);
        }

        internal static object Call(object obj, string strName, params object[] args)
        {
            return obj.GetType().GetMethod(strName, c_Flags).Invoke(obj, args);
        }

        internal static string TempDir()
        {
            string strDir = Path.Combine(Path.GetTempPath(), "sxdiag-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strDir);
            return strDir;
        }

        // a copy of the sample controller as RasData of a fake exe in a new folder
        internal static string CopyPlcAsRasData()
        {
            string strDir = TempDir();
            Directory.CreateDirectory(Path.Combine(strDir, "RasData"));
            foreach (string strFile in Directory.GetFiles(PlcDir))
            {
                File.Copy(strFile, Path.Combine(strDir, "RasData", Path.GetFileName(strFile)));
            }
            return Path.Combine(strDir, "SxDiag.exe");
        }

        internal static string WriteIni(string strText)
        {
            string strPath = Path.Combine(TempDir(), "param.ini");
            File.WriteAllText(strPath, strText);
            return strPath;
        }

        // The dialog as the program opens it: the constructor with the parameter INI, then what
        // SxDiag_Shown and timHide_Tick set up, with RasData and DB beside the test assembly
        // (Application.ExecutablePath is the test host here).
        internal static SxDiag OpenDialog(string strCountry, bool bSimulation)
        {
            SxDiag dlg = new SxDiag(new string[] { WriteIni("[General]\nCountry=" + strCountry + "\n") });
            Call(dlg, "InitStrings");
            Set(dlg, "m_bSimulation", true);    // builds the parts without connecting
            Call(dlg, "timHide_Tick", null, EventArgs.Empty);
            RasFiles rasFiles = new RasFiles(ExePath, strCountry);
            Set(dlg, "m_RasFiles", rasFiles);
            Set(dlg, "m_Config", new Config(rasFiles, (ModuleDB)Get(dlg, "m_ModuleDB")));
            Set(dlg, "m_bSimulation", bSimulation);
            return dlg;
        }

        internal static string[] Texts(ListBox lb)
        {
            return lb.Items.Cast<object>().Select(o => lb.GetItemText(o)).ToArray();
        }
    }
}
