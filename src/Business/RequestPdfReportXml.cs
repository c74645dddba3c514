/*
 * Sends an ArgumentList for a PDF report, with one Argument element per entry, under an xml root.
 * The parameterless constructor starts from an empty list, and the other constructor keeps the
 * caller's list itself rather than a copy.
 */
using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    [XmlRoot("xml")]
    [Serializable]
    public class RequestPdfReportXml
    {
        private ArgumentList _argumentList = new ArgumentList();

        public RequestPdfReportXml()
        {
        }

        public RequestPdfReportXml(ArgumentList vArgumentList)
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
