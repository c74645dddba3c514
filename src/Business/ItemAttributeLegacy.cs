/*
 * Holds one attribute of an item as a property bag that XmlSerializer reads and writes under the
 * root element "attribute", and adds a list type that gives a collection of them the root
 * "itemattribute". DisplayText is the only member with logic: it falls back to Value when no
 * display text has been set, so callers can read DisplayText without checking for a separate
 * label.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace LorraVan.Business
{
    [Serializable]
    [XmlRootAttribute("attribute")]
    public class ItemAttributeLegacy
    {
        #region Private Members
        private string _name = "";
        private bool _required = false;
        /// <summary>
        /// Nullable, but it starts at -1 rather than null, so a new attribute reads as -1 until a
        /// key is assigned; null appears only if a caller assigns it.
        /// </summary>
        private int? _tableKey = -1;
        private AttributeType _type = AttributeType.Text;
        private string _displayText;
        /// <summary>
        /// RequiredIndex and RequiredValue both start null, and nothing in this class links them to
        /// Required.
        /// </summary>
        private int? _requiredIndex = null;
        private string _requiredValue = null;
        private string _value;
        private int _index;
        #endregion
        public string Value
        {
            get { return _value; }
            set
            {
                _value = value;
            }
        }
        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }
        
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public bool Required
        {
            get { return _required; }
            set { _required = value; }
        }

        public int? TableKey
        {
            get { return _tableKey; }
            set { _tableKey = value; }
        }

        public AttributeType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string DisplayText
        {
            // Null and empty both count as unset. With _displayText "" and Value "Red", the getter
            // returns "Red". The fallback runs on every read, so changing Value later also changes
            // DisplayText.
            get { if (string.IsNullOrEmpty(_displayText)) return _value; else return _displayText; }
            set { _displayText = value; }
        }

        public int? RequiredIndex
        {
            get { return _requiredIndex; }
            set { _requiredIndex = value; }
        }

        public string RequiredValue
        {
            get { return _requiredValue; }
            set { _requiredValue = value; }
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; all defaults come from the field
        /// initialisers.
        /// </summary>
        public ItemAttributeLegacy()
        {

        }

    }

    [Serializable]
    [XmlRootAttribute("itemattribute")]
    public class ItemAttributeLegacyList : List<ItemAttributeLegacy>
    {
        public ItemAttributeLegacyList()
            : base()
        {
        }
    }
}
