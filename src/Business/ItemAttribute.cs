using System;
using System.Xml.Serialization;

using LorraVan.Support.Extensions;

namespace LorraVan.Business
{
    /// <summary>
    /// One attribute of an input line. It extends ItemAttributeLegacy, which already holds the
    /// attribute's Value, Index, Name, Type and table settings, with the SystemCode that
    /// ItemAttributeXml sends. It is cloneable so that copying input groups (ListExtensions.Assign,
    /// ObjectExtensions.DeepClone) clones the attributes too.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("ItemAttribute")]
    public class ItemAttribute : ItemAttributeLegacy, ICloneable
    {
        private string _systemCode = null;

        public ItemAttribute()
        {
        }

        [XmlElementAttribute("SystemCode")]
        public string SystemCode
        {
            get { return _systemCode; }
            set { _systemCode = value; }
        }

        public object Clone()
        {
            return this.DeepClone();
        }
    }
}
