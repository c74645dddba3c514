using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// How many items of one item code a group asks for: MinCount counts the required entries,
    /// MaxCount all of them.
    /// </summary>
    [Serializable]
    public class GroupSummary
    {
        private string _itemCode = null;
        private int _minCount = 0;
        private int _maxCount = 0;

        public GroupSummary()
        {
        }

        [XmlElementAttribute("ItemCode")]
        public string ItemCode
        {
            get { return _itemCode; }
            set { _itemCode = value; }
        }

        [XmlElementAttribute("MinCount")]
        public int MinCount
        {
            get { return _minCount; }
            set { _minCount = value; }
        }

        [XmlElementAttribute("MaxCount")]
        public int MaxCount
        {
            get { return _maxCount; }
            set { _maxCount = value; }
        }
    }
}
