/*
 * Sends an ArgumentList, one Argument element per entry, under an xml root. The argument
 * constructor stores the caller's list by reference, and the parameterless one gives XmlSerializer
 * an empty list to fill.
 */
using System;
using System.Xml.Serialization;


namespace LorraVan.Business
{
    [XmlRoot("xml")]
    [Serializable]
    public class GetMetaInputArgumentXml
    {
        private ArgumentList _argumentList = new ArgumentList();

        public GetMetaInputArgumentXml()
        {
        }

        public GetMetaInputArgumentXml(ArgumentList vArgumentList)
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
