/*
 * Sends an ArgumentList for cloning a request, with one Argument element per entry, under an xml
 * root. The argument constructor stores the caller's list by reference, so it shares that list
 * with the caller.
 */
using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    [XmlRoot("xml")]
    [Serializable]
    public class CloneRequestXml
    {
        private ArgumentList _argumentList = new ArgumentList();

        public CloneRequestXml()
        {
        }

        public CloneRequestXml(ArgumentList vArgumentList)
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
