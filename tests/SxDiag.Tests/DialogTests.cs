/*
 * Drives the SxDiag dialog through reflection, calling its private methods and reading its private
 * fields and controls, as the program runs it. ConnectToSample points SXDIAG_PLC at a folder of
 * controller blocks, empties RasData under BaseDir, opens the dialog and runs Analyze, so each
 * test starts from freshly stored blocks. The tests check the command-line and ini parsing, the
 * stored files, the failure and check-item lists, the configuration trees, the password case, the
 * heavy-failure time, an offline Japanese run and the ending of a splash process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using SxAnalyzer;
using Xunit;

using static SxDiag.Tests.TestUtil;

namespace SxDiag.Tests
{
    // the dialog's work, as the program runs it
    public class DialogTests
    {
        private static readonly string[] c_strSampleFailures =
        {
            "CPU hardware failure", "Module failure at station 3",
            "The actual configuration differs from the defined configuration", "Battery voltage low"
        };

        private static SxDiag ConnectToSample(string strCountry, string strPlcDir)
        {
            // DCI.Initialize reads this variable, so it has to be set before the dialog is opened.
            Environment.SetEnvironmentVariable("SXDIAG_PLC", strPlcDir);
            Directory.CreateDirectory(Path.Combine(BaseDir, "RasData"));
            // Old files are deleted so that a block the controller no longer has cannot pass as
            // freshly stored.
            foreach (string strFile in Directory.GetFiles(Path.Combine(BaseDir, "RasData")))
            {
                File.Delete(strFile);
            }
            SxDiag dlg = OpenDialog(strCountry, false);
            // Analyze must report success before any test inspects the dialog.
            Assert.True((bool)Call(dlg, "Analyze", true));
            return dlg;
        }

        [Fact]
        public void Start_ReadsTheParameterIniGivenInAnyPositionAndHideShowsNothing()
        {
            string strIni = WriteIni("[Communication]\nParameter=V24COM COM 2 0 9600 8 1 2 5000\n"
                + "[General]\nCountry=001\nDisplayType=0\n");
            // Runs the program's entry point with the ini path first and "hide" second, which must
            // return without showing a window.
            typeof(SxDiag).Assembly.EntryPoint.Invoke(null, new object[] { new string[] { strIni, "hide" } });

            // Here the ini path is the second argument, and "1a2b" in first place is read as the
            // parent window handle in hex.
            using (SxDiag dlg = new SxDiag(new string[] { "1a2b", strIni }))
            {
                Assert.Equal("001", Get(dlg, "m_strCountry"));
                // The last number of Parameter is split off as the timeout: 5000 becomes
                // m_iTimeout and the rest stays the connect string.
                Assert.Equal("V24COM COM 2 0 9600 8 1 2", Get(dlg, "m_strConnectConfig"));
                Assert.Equal(5000, Get(dlg, "m_iTimeout"));
                Assert.Equal(0x1a2b, ((ParentWin)Get(dlg, "m_ParentWin")).HWnd);
                Assert.Equal(SxHFF.HFFormatterFactory.LoaderDisplayMode.Hexaedecimal, Get(dlg, "m_enLoaderMode"));
            }
        }

        [Fact]
        public void Connect_StoresEveryBlockOfTheControllerUnderRasData()
        {
            using (SxDiag dlg = ConnectToSample("001", PlcDir))
            {
                foreach (string strFile in Directory.GetFiles(PlcDir))
                {
                    string strStored = Path.Combine(BaseDir, "RasData", Path.GetFileName(strFile));
                    // Both files are compared word by word after splitting on whitespace, so only
                    // the values count, not the line layout.
                    Assert.Equal(File.ReadAllText(strFile).Split((char[])null, StringSplitOptions.RemoveEmptyEntries),
                        File.ReadAllText(strStored).Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
                }
            }
        }

        [Fact]
        public void Diagnose_ListsTheTracedFailuresAndTheFirstOnesCheckItemsAndTree()
        {
            using (SxDiag dlg = ConnectToSample("001", PlcDir))
            {
                // All four traced failures are listed in trace order, and the check items shown
                // belong to the first failure.
                Assert.Equal(c_strSampleFailures, Texts((ListBox)Get(dlg, "lstFailure")));
                Assert.Equal(new[] { "Check the power supply of the CPU module.", "Replace the CPU module." },
                    Texts((ListBox)Get(dlg, "lstCheckItems")));

                TreeView tv = (TreeView)Get(dlg, "tvConfig");
                Assert.Equal("System", tv.Nodes[0].Text);
                Assert.Equal("Direct station 254 [SPH200]", tv.SelectedNode.Text);
                Assert.Equal(9, tv.SelectedNode.ImageIndex);   // CPU, heavy and light failure
            }
        }

        [Fact]
        public void CheckItems_FollowTheSelectedFailure()
        {
            using (SxDiag dlg = ConnectToSample("001", PlcDir))
            {
                ((ListBox)Get(dlg, "lstFailure")).SelectedIndex = 3;
                // Selecting the fourth failure, the low battery, replaces the check items with
                // that failure's own items.
                Assert.Equal(new[] { "Replace the battery." }, Texts((ListBox)Get(dlg, "lstCheckItems")));
            }
        }

        [Fact]
        public void ConfigTree_Failure353ShowsDefinedAndActualSideBySide()
        {
            using (SxDiag dlg = ConnectToSample("001", PlcDir))
            {
                ((ListBox)Get(dlg, "lstFailure")).SelectedIndex = 2;
                TreeNode[] defined = ((TreeView)Get(dlg, "tvConfigDef")).Nodes[0].Nodes.Cast<TreeNode>().ToArray();
                TreeNode[] actual = ((TreeView)Get(dlg, "tvConfigActual")).Nodes[0].Nodes.Cast<TreeNode>().ToArray();
                // The actual tree lacks one station of the defined tree, the not-installed station
                // 6.
                Assert.Equal(defined.Length - 1, actual.Length);
                Assert.Equal("Direct station 6 [COM 2ch]", defined[4].Text);
                Assert.Equal(5, defined[4].ImageIndex);         // COM, not installed
            }
        }

        [Fact]
        public void ConfigTree_PasswordShowsTheDefinedConfigurationNotAvailable()
        {
            // A fresh copy of the blocks gets a PASSWORD file. This makes DCI.ReadConfigDef fail
            // with the password error, while the actual configuration still loads.
            string strPlc = Path.GetDirectoryName(CopyPlcAsRasData()) + "/RasData";
            File.WriteAllText(Path.Combine(strPlc, "PASSWORD"), "");
            using (SxDiag dlg = ConnectToSample("001", strPlc))
            {
                ((ListBox)Get(dlg, "lstFailure")).SelectedIndex = 2;
                Assert.Equal("Not available (password protected)", ((Label)Get(dlg, "lblSysDefNA")).Text);
                Assert.Equal(6, ((TreeView)Get(dlg, "tvConfigActual")).Nodes[0].Nodes.Count);
            }
        }

        [Fact]
        public void HeavyFailureReport_IsFormattedForTheRecordsTime()
        {
            using (SxDiag dlg = ConnectToSample("001", PlcDir))
            {
                // The first entry of m_dtHF, read from the stored blocks, must be exactly this
                // instant.
                Assert.Equal(new DateTime(2026, 12, 13, 10, 30, 45), ((DateTime[])Get(dlg, "m_dtHF"))[0]);
            }
        }

        [Fact]
        public void Simulation_AnalysesTheStoredFilesInJapaneseWithoutAController()
        {
            // A connected run first leaves the blocks in RasData. Clearing SXDIAG_PLC then makes
            // DCI.Initialize fail, so the Japanese run has to work from the stored files alone.
            ConnectToSample("001", PlcDir).Dispose();
            Environment.SetEnvironmentVariable("SXDIAG_PLC", null);
            using (SxDiag dlg = OpenDialog("081", true))
            {
                Assert.True((bool)Call(dlg, "Analyze", true));
                Assert.Equal("CPU ハードウェア異常", Texts((ListBox)Get(dlg, "lstFailure"))[0]);
                Assert.Equal("SX 診断", dlg.Text);
            }
        }

        [Fact]
        public void ParentAndSplash_SplashProcessIsEndedOnClose()
        {
            string strStt = Path.Combine(TempDir(), "SxDiagStt");
            // The copied sleep program, named SxDiagStt, runs for 60 seconds. Its id is given to
            // the dialog in hex after "spid".
            File.Copy("/bin/sleep", strStt);
            Process.Start("chmod", "+x " + strStt).WaitForExit();
            using (Process stt = Process.Start(strStt, "60"))
            using (SxDiag dlg = new SxDiag(new string[] { "spid" + stt.Id.ToString("x"), "1a2b" }))
            {
                Call(dlg, "SxDiag_Shown", null, EventArgs.Empty);
                Call(dlg, "SxDiag_FormClosed", null, null);
                // Exiting within five seconds, well before the 60-second sleep ends, shows that
                // closing the dialog ended the process.
                Assert.True(stt.WaitForExit(5000));
            }
        }
    }
}
