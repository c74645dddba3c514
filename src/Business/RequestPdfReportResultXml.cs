/*
 * Reply carrying only a lowercase status element under an xml root; it starts as a new Status, so
 * the element is always written.
 */
using System;
using System.Xml.Serialization;
using System.Xml;

namespace LorraVan.Business
{
    [XmlRoot("xml")]
    [Serializable]
    public class RequestPdfReportResultXml
    {
        private Status _status = new Status();

        public RequestPdfReportResultXml()
        {
        }

        [XmlElement("status")]
        public Status Status
        {
            get { return this._status; }
            set { this._status = value; }
        }

    }
}
