/*
 * Holds the reply to submitting a request: an xml root holding a lowercase status element and the
 * Request as returned. Both parts start as new empty objects, so a bare instance still writes both
 * elements.
 */
using System;
using System.Xml.Serialization;
using System.Xml;

namespace LorraVan.Business
{
    [XmlRoot("xml")]
    [Serializable]
    public class PutRequestResultXml
    {
        private Status _status = new Status();
        private Request _request = new Request();

        public PutRequestResultXml()
        {
        }

        [XmlElement("status")]
        public Status Status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        public Request Request
        {
            get { return this._request; }
            set { this._request = value; }
        }
    }
}
