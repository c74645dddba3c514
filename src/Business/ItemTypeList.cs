/*
 * Adds nothing to List<ItemType>; when serialized as a document, the list's root element is named
 * ItemTypeList by XmlRoot.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// List of item types.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("ItemTypeList")]
    public class ItemTypeList : List<ItemType>
    {
        public ItemTypeList()
            : base()
        {
        }
    }
}
