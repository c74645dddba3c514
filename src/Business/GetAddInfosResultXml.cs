/*
 * Reply with an AddInfoReportList element and a lowercase status element under an xml root.
 */
using System;
using System.Xml.Serialization;
using System.Xml;


namespace LorraVan.Business
{
    [XmlRoot("xml")]
    [Serializable]
    public class GetAddInfosResultXml
    {
        private AddInfoReportList _addInfoReportList = new AddInfoReportList();
        private Status _status = new Status();

        public GetAddInfosResultXml()
        {
        }

        /// <summary>
        /// Each entry is written as an AddInfoReport element; the list starts empty, so an empty
        /// list element appears when no reports are added.
        /// </summary>
        [XmlArray("AddInfoReportList")]
        [XmlArrayItem("AddInfoReport")]
        public AddInfoReportList AddInfoReportList
        {
            get { return this._addInfoReportList; }
            set { this._addInfoReportList = value; }
        }

        [XmlElement("status")]
        public Status Status
        {
            get { return this._status; }
            set { this._status = value; }
        }
    }
}
