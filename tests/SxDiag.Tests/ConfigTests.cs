/*
 * Tests ConfigUtil, which loads the defined and actual configurations through Config and RasFiles
 * and marks failed modules, and ConfigTree, which turns the valid module list into a Windows Forms
 * TreeView. Load builds a ConfigUtil for a given CPU type value and reports whether Initialize
 * succeeded. The tests check module lists, image indexes and node texts, and what happens when a
 * configuration file or the CPU type is absent.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;

using SxConfig;
using SxRas;
using Xunit;

namespace SxDiag.Tests
{
    public class ConfigTests
    {
        private static ConfigUtil Load(string strExe, int iCpuType, out bool bInitialized)
        {
            RasFiles rf = new RasFiles(strExe, "001");
            ConfigUtil cfu = new ConfigUtil(new Config(rf, new ModuleDB()), 0, new ModuleType(iCpuType), false, false);
            string[] strParams;
            // With "{0}" as the format, any missing-file message is just the path.
            bInitialized = cfu.Initialize("{0}", out strParams);
            return cfu;
        }

        [Fact]
        public void MakeTree_ParentsOptionBusAndAnImageForEachMark()
        {
            bool bInitialized;
            ConfigUtil cfu = Load(TestUtil.CopyPlcAsRasData(), 0x2011, out bInitialized);
            Assert.True(bInitialized);
            cfu.MarkStation(3, true);       // failure 0
            cfu.MarkStation(5, false);      // failure 1
            cfu.SetHFMarkOnCPU();
            cfu.SetLFMarkOnCPU();
            // These texts act as the node formats. The expected texts show stations in two hex
            // digits, so 254 appears as FE, followed by the module name in angle brackets.
            ConfigUtil.SetStaticText(new[] { "X2", "P{0}", "R{0}", "<{0}>" });

            TreeView tv = new TreeView();
            // The array supplies the texts of the root node and the bus node.
            new ConfigTree(cfu.ValidModuleInfList).MakeTree(tv, new[] { "root", "bus" }, 1);

            TreeNode root = tv.Nodes[0];
            Assert.Equal(new[] { "P01 <DI 32>", "P02 <DO 32>", "P03 <AI 4ch>", "P04 <REMOTE MASTER>",
                "P06 <COM 2ch>", "PFE <SPH200>", "bus" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // The list holds the root's image index followed by each child's in order, so it has
            // one more entry than the list of child texts.
            Assert.Equal(new[] { 0, 26, 26, 12, 36, 5, 9, 66 },
                new[] { root }.Concat(root.Nodes.Cast<TreeNode>()).Select(n => n.ImageIndex));
            TreeNode slave = Assert.Single(root.Nodes[3].Nodes.Cast<TreeNode>());
            Assert.Equal("R05 <REMOTE SLAVE>", slave.Text);
            Assert.Equal(43, slave.ImageIndex);                                 // RMSLV_LF
            Assert.Equal(61, Assert.Single(root.Nodes[6].Nodes.Cast<TreeNode>()).ImageIndex);  // BOARD_OP
            Assert.Same(slave, tv.SelectedNode);
            Assert.True(root.IsExpanded);
        }

        [Fact]
        public void Initialize_DefinedAgainstActualAndTheMissingOne()
        {
            string strExe = TestUtil.CopyPlcAsRasData();
            bool bInitialized;
            ConfigUtil cfu = Load(strExe, 0x2011, out bInitialized);
            // List 1 flags only station 6 as not installed, while list 0 holds seven modules.
            Assert.Equal(new[] { 6 }, cfu.ModuleInfList[1].Where(mi => mi.m_bNotInstalled).Select(mi => mi.m_iStation));
            Assert.Equal(7, cfu.ModuleInfList[0].Count);

            // Deleting the stored CONFIG0.txt removes the actual configuration. Initialize then
            // fails, but the defined list is still used as the valid one.
            File.Delete(Path.Combine(Path.GetDirectoryName(strExe), "RasData", "CONFIG0.txt"));
            RasFiles rf = new RasFiles(strExe, "001");
            cfu = new ConfigUtil(new Config(rf, new ModuleDB()), 0, new ModuleType(0x2011), false, false);
            string[] strParams;
            Assert.False(cfu.Initialize("no {0}", out strParams));
            // The first parameter stays null, and the second ends with the name of the missing
            // file.
            Assert.Null(strParams[0]);
            Assert.EndsWith("CONFIG0.txt", strParams[1]);
            Assert.True(cfu.NoActualConfig);
            Assert.False(cfu.NoConfigAvailable);
            Assert.Same(cfu.ModuleInfList[1], cfu.ValidModuleInfList);
        }

        [Fact]
        public void CpuModuleType_FromTheConfigurationWhenRas01GivesZero()
        {
            bool bInitialized;
            // A CPU type value of 0 makes ConfigUtil take the CPU type from the configuration,
            // which here gives SPH200.
            Assert.Equal(ModuleType.CpuType.SX_SPH200, Load(TestUtil.CopyPlcAsRasData(), 0, out bInitialized).CpuModuleType.CPUType);
            Assert.True(bInitialized);

            // A fresh temporary folder holds no stored files, so Initialize fails and the CPU type
            // value stays 0.
            ConfigUtil cfu = Load(TestUtil.TempDir() + "/SxDiag.exe", 0, out bInitialized);
            Assert.False(bInitialized);
            Assert.Equal(0, cfu.CpuModuleType.Value);
        }
    }
}
