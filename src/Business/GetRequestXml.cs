/*
 * Request envelope that sends an ArgumentList, one Argument element per entry, under an xml root.
 * The argument constructor keeps the caller's list by reference, so later changes to it still
 * appear when serialised.
 */
using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    [XmlRoot("xml")]
    [Serializable]
    public class GetRequestXml
    {
        private ArgumentList _argumentList = new ArgumentList();

        public GetRequestXml()
        {
        }

        public GetRequestXml(ArgumentList vArgumentList)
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
