/*
 * Carries a RequestFilter under an xml root as a RequestFilter element. The parameterless
 * constructor, used by XmlSerializer, starts from an empty filter, while the other constructor
 * keeps the caller's filter by reference.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    [XmlRoot("xml")]
    [Serializable]
    public class RequestFilterXml
    {
        private RequestFilter _requestFilter = new RequestFilter();

        public RequestFilterXml()
        {
        }

        public RequestFilterXml(RequestFilter aRequestFilter)
        {
            this._requestFilter = aRequestFilter;
        }

        [XmlElement("RequestFilter")]
        public RequestFilter RequestFilter
        {
            get { return this._requestFilter; }
            set { this._requestFilter = value; }
        }

    }


}
