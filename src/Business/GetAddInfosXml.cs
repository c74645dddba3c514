/*
 * Sends an ArgumentList, one Argument element per entry, under an xml root. The argument
 * constructor keeps the caller's list itself, and the parameterless one gives XmlSerializer an
 * empty list to fill.
 */
using System;


namespace LorraVan.Business
{
    using System.Xml.Serialization;

    
    [XmlRoot("xml")]
    [Serializable]
    public class GetAddInfosXml
    {
        private ArgumentList _argumentList = new ArgumentList();

        public GetAddInfosXml()
        {
        }

        public GetAddInfosXml(ArgumentList vArgumentList)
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
