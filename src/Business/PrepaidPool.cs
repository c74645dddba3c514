using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// The totals of one prepaid pool (GetPrepaidPoolTotals): the item type code it pays for and
    /// how many remain.
    /// </summary>
    [Serializable]
    public class PrepaidPool
    {
        private string _itemTypeCode = null;
        private int _total = 0;

        public PrepaidPool()
        {
        }

        [XmlElementAttribute("ItemTypeCode")]
        public string ItemTypeCode
        {
            get { return _itemTypeCode; }
            set { _itemTypeCode = value; }
        }

        [XmlElementAttribute("Total")]
        public int Total
        {
            get { return _total; }
            set { _total = value; }
        }
    }
}
