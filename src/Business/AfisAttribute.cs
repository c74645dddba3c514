/*
 * Pairs a property name with its allowed values. XmlSerializer writes a Property element and an
 * AttributeValueList wrapper holding one AttributeValue element per entry.
 */
using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// The values allowed for one AFIS request property, named by Property.
    /// </summary>
    [Serializable]
    public class AfisAttribute
    {
        private string _property = null;
        /// <summary>
        /// Starts as an empty list, so a new attribute has no null list; the setter can still
        /// replace it.
        /// </summary>
        private AfisAttributeValueList _attributeValueList = new AfisAttributeValueList();

        public AfisAttribute()
        {
        }

        [XmlElementAttribute("Property")]
        public string Property
        {
            get { return _property; }
            set { _property = value; }
        }

        [XmlArray("AttributeValueList")]
        [XmlArrayItem("AttributeValue")]
        public AfisAttributeValueList AttributeValueList
        {
            get { return _attributeValueList; }
            set { _attributeValueList = value; }
        }
    }
}
