/*
 * Holds one request item's data as plain get/set properties over private fields, with no logic of
 * its own. Each value reaches the XML under the element name its attribute gives, except
 * ItemInputGroupList, which shares the InputGroupList field and is skipped so the groups appear
 * once. Text fields start null and the two type keys start at -1 until set.
 */
using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// One item of a request, made from an ItemType by ItemTypeMethods.CreateItem, which copies the
    /// type's fields and input groups into it. It is written with its request into the request
    /// file; ItemXml sends it to the server.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("Item")]
    public class Item
    {
        /// <summary>
        /// A null string, the default here and for the other text fields, is left out of the XML
        /// rather than written as an empty element.
        /// </summary>
        private string _remoteItemKey = null;
        private string _itemTypeCode = null;
        private string _itemTypeName = null;
        private bool _indemnity = false;
        private int _indemnityType = 0;
        private string _indemnityText = null;
        private string _indemnityPrompt = null;
        private bool _isBioMetric = false;
        /// <summary>
        /// Both keys start at -1, and as plain ints they are always written, so a reader sees -1
        /// when no category or type was set.
        /// </summary>
        private int _itemTypeCategoryKey = -1;
        private int _itemTypeTypeKey = -1;
        private int _itemTypeCopyAskType = 0;
        private int? _minKey = null;
        /// <summary>
        /// Created up front so a new Item has an empty group list rather than null; the setter can
        /// still replace it, and ItemInputGroupList then follows the new list.
        /// </summary>
        private InputGroupList _inputGroupList = new InputGroupList();

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to rebuild an Item from XML.
        /// </summary>
        public Item()
        {
        }

        [XmlElementAttribute("RemoteItemKey")]
        public string RemoteItemKey
        {
            get { return _remoteItemKey; }
            set { _remoteItemKey = value; }
        }

        [XmlElementAttribute("ItemTypeCode")]
        public string ItemTypeCode
        {
            get { return _itemTypeCode; }
            set { _itemTypeCode = value; }
        }

        [XmlElementAttribute("ItemTypeName")]
        public string ItemTypeName
        {
            get { return _itemTypeName; }
            set { _itemTypeName = value; }
        }

        /// <summary>
        /// Whether the indemnity of the item type was accepted.
        /// </summary>
        [XmlElementAttribute("Indemnity")]
        public bool Indemnity
        {
            get { return _indemnity; }
            set { _indemnity = value; }
        }

        [XmlElementAttribute("IndemnityType")]
        public int IndemnityType
        {
            get { return _indemnityType; }
            set { _indemnityType = value; }
        }

        [XmlElementAttribute("IndemnityText")]
        public string IndemnityText
        {
            get { return _indemnityText; }
            set { _indemnityText = value; }
        }

        [XmlElementAttribute("IndemnityPrompt")]
        public string IndemnityPrompt
        {
            get { return _indemnityPrompt; }
            set { _indemnityPrompt = value; }
        }

        /// <summary>
        /// The element is spelled IsBioMetric, while ItemType writes IsBiometric; XML names are
        /// case-sensitive, so one element never reads into the other.
        /// </summary>
        [XmlElementAttribute("IsBioMetric")]
        public bool IsBioMetric
        {
            get { return _isBioMetric; }
            set { _isBioMetric = value; }
        }

        [XmlElementAttribute("ItemTypeCategoryKey")]
        public int ItemTypeCategoryKey
        {
            get { return _itemTypeCategoryKey; }
            set { _itemTypeCategoryKey = value; }
        }

        [XmlElementAttribute("ItemTypeTypeKey")]
        public int ItemTypeTypeKey
        {
            get { return _itemTypeTypeKey; }
            set { _itemTypeTypeKey = value; }
        }

        [XmlElementAttribute("ItemTypeCopyAskType")]
        public int ItemTypeCopyAskType
        {
            get { return _itemTypeCopyAskType; }
            set { _itemTypeCopyAskType = value; }
        }

        [XmlElementAttribute("MINKey")]
        public int? MINKey
        {
            get { return _minKey; }
            set { _minKey = value; }
        }

        /// <summary>
        /// Each group is written as an InputGroup element inside InputGroupList; ItemInputGroup's
        /// own XmlRoot name applies only when a group is the document root.
        /// </summary>
        [XmlArray("InputGroupList"), XmlArrayItem("InputGroup")]
        public InputGroupList InputGroupList
        {
            get { return _inputGroupList; }
            set { _inputGroupList = value; }
        }

        /// <summary>
        /// The same list as InputGroupList, under the name ItemXml reads; not written twice.
        /// </summary>
        [XmlIgnore]
        public InputGroupList ItemInputGroupList
        {
            // Returns the field itself, not a copy, so edits through either property change the
            // same groups.
            get { return _inputGroupList; }
        }
    }
}
