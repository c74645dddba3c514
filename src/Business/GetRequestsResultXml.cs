/*
 * Reply that holds a lowercase status element and a list of report requests under an xml root.
 */
using System;
using System.Xml.Serialization;
using System.Xml;

namespace LorraVan.Business
{
    [XmlRoot("xml")]
    [Serializable]
    public class GetRequestsResultXml
    {
        private Status _status = new Status();
        private ExtReportRequestList _extReportRequestList = new ExtReportRequestList();

        public GetRequestsResultXml()
        {
        }

        [XmlElement("status")]
        public Status Status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        /// <summary>
        /// Written as a ReportRequestList element with one ReportRequest element per entry; it
        /// starts empty, so an empty list element appears when nothing is added.
        /// </summary>
        [XmlArray("ReportRequestList")]
        [XmlArrayItem("ReportRequest")]
        public ExtReportRequestList ExtReportRequestList
        {
            get { return this._extReportRequestList; }
            set { this._extReportRequestList = value; }
        }
    }
}
