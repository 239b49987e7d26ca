/*
 * Holds two lookup tables that RasFiles.ReadDBTable loads from tab-separated files: failure id to
 * item keys, and item key to text. GetCheckItems joins the two, so both Load methods must have run
 * first. Keys are trimmed on both sides of the join, so spaces around the commas still match.
 */
using System.Collections.Generic;

using SxRas;

namespace SxAnalyzer
{
    /// <summary>
    /// Check items by failure id: CHK.cdbi ("failure id&lt;TAB&gt;item,item,...") and their
    /// texts, CHK.cdbd ("item&lt;TAB&gt;text").
    /// </summary>
    public class ChkItemsDB
    {
        private Dictionary<int, string[]> m_Items = new Dictionary<int, string[]>();
        private Dictionary<string, string> m_ItemDefs = new Dictionary<string, string>();

        public bool LoadChkItemsDB(string strPath, ref string strWarn)
        {
            // The id is parsed as decimal and the item list is split on commas without trimming;
            // GetCheckItems trims each item when it looks it up.
            return RasFiles.ReadDBTable(strPath, m_Items, f => int.Parse(f[0]), f => f[1].Split(','), ref strWarn);
        }

        public bool LoadItemsDefsDB(string strPath, ref string strWarn)
        {
            return RasFiles.ReadDBTable(strPath, m_ItemDefs, f => f[0].Trim(), f => f[1], ref strWarn);
        }

        //===================================================================================
        // 異常 ID のチェック項目 (ない場合 false)
        //===================================================================================
        public bool GetCheckItems(int iID, out List<ChkItem> items)
        {
            items = null;
            string[] strItems = null;
            if (!m_Items.TryGetValue(iID, out strItems))
            {
                return false;
            }
            items = new List<ChkItem>();
            foreach (string strItem in strItems)
            {
                string strText = null;
                // An item with no text definition is skipped. For example, items "A,B" with only B
                // defined yield one ChkItem.
                if (m_ItemDefs.TryGetValue(strItem.Trim(), out strText))
                {
                    items.Add(new ChkItem(strText));
                }
            }
            // Also returns false when the id is known but none of its items has a text; items is
            // then an empty list, not null.
            return items.Count > 0;
        }
    }

    /// <summary>
    /// One check item of a failure.
    /// </summary>
    public class ChkItem
    {
        private string m_strMessage;

        public ChkItem(string strMessage)
        {
            m_strMessage = strMessage;
        }

        public string Message
        {
            get
            {
                return m_strMessage;
            }
        }
    }
}
