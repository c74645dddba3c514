using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// An item type in an ItemTypeGroup, by its code; Required entries count towards the group's
    /// minimum.
    /// </summary>
    [Serializable]
    public class ItemTypeProxy
    {
        private string _code = null;
        private bool _required = false;

        public ItemTypeProxy()
        {
        }

        [XmlElementAttribute("Code")]
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        [XmlElementAttribute("Required")]
        public bool Required
        {
            get { return _required; }
            set { _required = value; }
        }
    }
}
