/*
 * Adds nothing to List<ItemTypeGroup>; when the list is serialized as the document, XmlRoot names
 * its root element ItemTypeGroupList.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// List of item type groups.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("ItemTypeGroupList")]
    public class ItemTypeGroupList : List<ItemTypeGroup>
    {
        public ItemTypeGroupList()
            : base()
        {
        }
    }
}
