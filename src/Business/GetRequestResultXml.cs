/*
 * Reply for one request: an ExtReportRequest element, named after the property, and a lowercase
 * status element under an xml root. Both start as empty objects, so a bare instance still writes
 * both elements.
 */
using System;
using System.Xml.Serialization;
using System.Xml;

namespace LorraVan.Business
{
    [XmlRoot("xml")]
    [Serializable]
    public class GetRequestResultXml
    {
        private ExtReportRequest _extReportRequest = new ExtReportRequest();
        private Status _status = new Status();

        public GetRequestResultXml()
        {
        }

        public ExtReportRequest ExtReportRequest
        {
            get { return this._extReportRequest; }
            set { this._extReportRequest = value; }
        }

        [XmlElement("status")]
        public Status Status
        {
            get { return this._status; }
            set { this._status = value; }
        }
    }
}
