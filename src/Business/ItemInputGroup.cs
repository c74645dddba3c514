using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// A group of input lines of an item type, an item or a meta input. Element names follow
    /// ItemInputGroupXML.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("ItemInputGroup")]
    public class ItemInputGroup
    {
        private List<ItemInputLine> _inputLineList = new List<ItemInputLine>();

        public ItemInputGroup()
        {
        }

        [XmlArray("ItemInputLineList"), XmlArrayItem("ItemInputLine")]
        public List<ItemInputLine> InputLineList
        {
            get { return _inputLineList; }
            set { _inputLineList = value; }
        }
    }
}
