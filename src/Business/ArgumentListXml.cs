/*
 * Carries an ArgumentList, one Argument element per entry, under an xml root; with no argument
 * constructor, callers supply the list through the setter.
 */
using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    [XmlRoot("xml")]
    [Serializable]
    public class ArgumentListXml
    {
        private ArgumentList _argumentList = new ArgumentList();

        public ArgumentListXml()
        {
        }

        [XmlArray("ArgumentList")]
        [XmlArrayItem("Argument")]
        public ArgumentList ArgumentList
        {
            get { return this._argumentList; }
            set { this._argumentList = value; }
        }
    }
}
