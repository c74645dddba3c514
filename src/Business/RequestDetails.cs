using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// Identifies a request to the redirect lookup: its key (as text) and its remote reference.
    /// </summary>
    [Serializable]
    public class RequestDetails
    {
        private string _remoteReference = null;
        private string _requestKey = null;

        public RequestDetails()
        {
        }

        [XmlElementAttribute("RemoteReference")]
        public string RemoteReference
        {
            get { return _remoteReference; }
            set { _remoteReference = value; }
        }

        [XmlElementAttribute("RequestKey")]
        public string RequestKey
        {
            get { return _requestKey; }
            set { _requestKey = value; }
        }
    }
}
