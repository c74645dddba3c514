using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// List of input groups, of an item type, an item or a meta input.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("InputGroupList")]
    public class InputGroupList : List<ItemInputGroup>
    {
        public InputGroupList()
            : base()
        {
        }
    }
}
