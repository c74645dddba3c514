/*
 * Reply that pairs RequestDetails, written under the property's own name, with a lowercase status
 * element in an xml root. Both start as new empty objects, so neither element is missing from a
 * bare instance.
 */
using System;
using System.Xml.Serialization;
using System.Xml;

namespace LorraVan.Business
{
    [XmlRoot("xml")]
    [Serializable]
    public class RequestDetailsXml
    {
        private RequestDetails _requestDetails = new RequestDetails();
        private Status _status = new Status();

        public RequestDetailsXml()
        {
        }

        public RequestDetails RequestDetails
        {
            get { return this._requestDetails; }
            set { this._requestDetails = value; }
        }

        [XmlElement("status")]
        public Status Status
        {
            get { return this._status; }
            set { this._status = value; }
        }
    }
}
