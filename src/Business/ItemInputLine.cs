using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using LorraVan.Support.Extensions;

namespace LorraVan.Business
{
    /// <summary>
    /// One numbered line of an input group, holding its attributes. Element names follow
    /// ItemInputLineXml. It is cloneable so that copying input groups copies the lines too.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("ItemInputLine")]
    public class ItemInputLine : ICloneable
    {
        private int _lineNumber = 0;
        private List<ItemAttribute> _itemAttributeList = new List<ItemAttribute>();

        public ItemInputLine()
        {
        }

        [XmlElementAttribute("LineNumber")]
        public int LineNumber
        {
            get { return _lineNumber; }
            set { _lineNumber = value; }
        }

        [XmlArray("ItemAttributeList"), XmlArrayItem("ItemAttribute")]
        public List<ItemAttribute> ItemAttributeList
        {
            get { return _itemAttributeList; }
            set { _itemAttributeList = value; }
        }

        public object Clone()
        {
            return this.DeepClone();
        }
    }
}
