/*
 * Builds a TreeView from one module list: a root, the modules in station order, boards under one
 * option bus node created on first need, and remote modules under their parent station's node.
 * Modules directly on the SX bus go in a first pass so the second pass can find their nodes by
 * station; a module whose parent station is absent hangs from the root. The first module that
 * carries the requested failure index becomes the selected node, or the root if none does.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SxConfig
{
    /// <summary>
    /// Draws one configuration as a tree: the root, the modules by station, remote slaves under
    /// their master and boards under the option bus node.
    /// </summary>
    public class ConfigTree
    {
        private const int c_iImageRoot = 0;
        /// <summary>
        /// Follows the last kind group: 1 root image plus 13 kinds times 5 images is 66.
        /// </summary>
        private const int c_iImageOptionBus = 66;

        private List<ModuleInf> m_ModuleInfList;

        //===================================================================================
        // コンストラクタ
        //===================================================================================
        public ConfigTree(List<ModuleInf> moduleInfList)
        {
            m_ModuleInfList = moduleInfList;
        }

        //===================================================================================
        // ツリー作成: strTexts[0] ルート, [1] オプションバス; iFailure の異常のノードを選択
        //===================================================================================
        public void MakeTree(TreeView tv, string[] strTexts, int iFailure)
        {
            // Sorts a copy, so the caller's list keeps its order.
            List<ModuleInf> modules = new List<ModuleInf>(m_ModuleInfList);
            modules.Sort((a, b) => a.m_iStation.CompareTo(b.m_iStation));

            tv.BeginUpdate();
            tv.Nodes.Clear();
            TreeNode tnRoot = new TreeNode(strTexts[0], c_iImageRoot, c_iImageRoot);
            tv.Nodes.Add(tnRoot);
            TreeNode tnOptionBus = null;
            TreeNode tnSelected = tnRoot;
            Dictionary<int, TreeNode> nodes = new Dictionary<int, TreeNode>();

            // the SX bus modules first, so that the slaves and boards find their parent
            foreach (bool bSxBus in new bool[] { true, false })
            {
                foreach (ModuleInf mi in modules)
                {
                    // Every kind from BOARD_CPU onward counts as a board, which depends on the
                    // enum order in ModuleDB.
                    bool bBoard = mi.m_Kind >= ModuleKind.BOARD_CPU;
                    // The first pass takes non-boards with parent 0 and the second takes
                    // everything else, so each module is added exactly once.
                    if (bSxBus != (mi.m_iParent == 0 && !bBoard))
                    {
                        continue;
                    }

                    TreeNode tnParent = tnRoot;
                    if (bBoard)
                    {
                        if (tnOptionBus == null)
                        {
                            tnOptionBus = new TreeNode(strTexts[1], c_iImageOptionBus, c_iImageOptionBus);
                            tnRoot.Nodes.Add(tnOptionBus);
                        }
                        tnParent = tnOptionBus;
                    }
                    else if (!bSxBus && nodes.ContainsKey(mi.m_iParent))
                    {
                        tnParent = nodes[mi.m_iParent];
                    }

                    TreeNode tn = new TreeNode(GetNodeText(mi), mi.ImageIndex, mi.ImageIndex);
                    tnParent.Nodes.Add(tn);
                    // A later module with the same station replaces this lookup entry, but both
                    // nodes stay in the tree.
                    nodes[mi.m_iStation] = tn;
                    // Only the first match in station order is selected.
                    if (tnSelected == tnRoot && mi.m_lstFailureIndex.Contains(iFailure))
                    {
                        tnSelected = tn;
                    }
                }
            }

            tv.ExpandAll();
            tv.SelectedNode = tnSelected;
            tv.EndUpdate();
        }

        private static string GetNodeText(ModuleInf mi)
        {
            string[] strTexts = ConfigUtil.StaticTexts;
            string strPort = (mi.m_iParent == 0) ? strTexts[1] : strTexts[2];
            // Index 0 is the station number format, 1 or 2 the pattern for a direct or remote
            // module, and 3 the name pattern. With the defaults, station 5 named "DI 32" reads "5
            // DI 32".
            return String.Format(strPort, mi.m_iStation.ToString(strTexts[0])) + " "
                + String.Format(strTexts[3], mi.m_strName);
        }
    }
}
