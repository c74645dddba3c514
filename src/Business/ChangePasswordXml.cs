/*
 * Sends an ArgumentList, one Argument element per entry, under an xml root. The argument
 * constructor keeps the caller's list by reference, and the parameterless one starts with an empty
 * list for XmlSerializer to fill.
 */
using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    [XmlRoot("xml")]
    [Serializable]
    public class ChangePasswordXml
    {
        private ArgumentList _argumentList = new ArgumentList();

        public ChangePasswordXml()
        {
        }

        public ChangePasswordXml(ArgumentList vArgumentList)
        {
            this._argumentList = vArgumentList;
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
