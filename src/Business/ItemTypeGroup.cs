/*
 * Holds one item type group as XML-mapped data, with no logic: a user or service flag, the proxies
 * naming its member types, and the per-code summaries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// A group of item types. UserGroup is false for groups that come from the service;
    /// GroupSummaryList is filled by ItemTypeData.SummarizeGroup from ItemTypeProxyList.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("ItemTypeGroup")]
    public class ItemTypeGroup
    {
        private bool _userGroup = false;
        /// <summary>
        /// Both lists start empty rather than null, so callers can add to them at once; the setters
        /// may still put null in.
        /// </summary>
        private List<ItemTypeProxy> _itemTypeProxyList = new List<ItemTypeProxy>();
        private List<GroupSummary> _groupSummaryList = new List<GroupSummary>();

        public ItemTypeGroup()
        {
        }

        [XmlElementAttribute("UserGroup")]
        public bool UserGroup
        {
            get { return _userGroup; }
            set { _userGroup = value; }
        }

        [XmlArray("ItemTypeProxyList"), XmlArrayItem("ItemTypeProxy")]
        public List<ItemTypeProxy> ItemTypeProxyList
        {
            get { return _itemTypeProxyList; }
            set { _itemTypeProxyList = value; }
        }

        /// <summary>
        /// Summaries are stored data; nothing here keeps them in step with ItemTypeProxyList after
        /// either list changes.
        /// </summary>
        [XmlArray("GroupSummaryList"), XmlArrayItem("GroupSummary")]
        public List<GroupSummary> GroupSummaryList
        {
            get { return _groupSummaryList; }
            set { _groupSummaryList = value; }
        }
    }
}
