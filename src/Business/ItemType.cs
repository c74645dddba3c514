using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// A kind of item a request can hold, with the input groups a new item of this type starts
    /// with (ItemTypeMethods.CreateItem). It extends PrerequisiteType, which already carries the
    /// CategoryKey and TypeKey that qualify the type against the dictionary and item tables.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("ItemType")]
    public class ItemType : PrerequisiteType
    {
        private string _code = null;
        private string _name = null;
        private int _indemnityType = 0;
        private string _indemnityText = null;
        private string _indemnityPrompt = null;
        private bool _isBiometric = false;
        private bool _allowMultiple = false;
        private int _copyAskType = 0;
        private int? _minKey = null;
        private InputGroupList _inputGroupList = new InputGroupList();

        public ItemType()
        {
        }

        [XmlElementAttribute("Code")]
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        [XmlElementAttribute("Name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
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
        /// A request holds at most one biometric item.
        /// </summary>
        [XmlElementAttribute("IsBiometric")]
        public bool IsBiometric
        {
            get { return _isBiometric; }
            set { _isBiometric = value; }
        }

        /// <summary>
        /// Whether a request may hold more than one item of this type.
        /// </summary>
        [XmlElementAttribute("AllowMultiple")]
        public bool AllowMultiple
        {
            get { return _allowMultiple; }
            set { _allowMultiple = value; }
        }

        [XmlElementAttribute("CopyAskType")]
        public int CopyAskType
        {
            get { return _copyAskType; }
            set { _copyAskType = value; }
        }

        [XmlElementAttribute("MINKey")]
        public int? MINKey
        {
            get { return _minKey; }
            set { _minKey = value; }
        }

        [XmlArray("InputGroupList"), XmlArrayItem("InputGroup")]
        public InputGroupList InputGroupList
        {
            get { return _inputGroupList; }
            set { _inputGroupList = value; }
        }
    }
}
