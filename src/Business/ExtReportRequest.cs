using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// A request as the online service reports it (GetRequestResultXml, GetRequestsResultXml): its
    /// key and the person it is for.
    /// </summary>
    [Serializable]
    public class ExtReportRequest
    {
        private int _requestKey = -1;
        private string _surname = null;
        private string _idNumber = null;

        public ExtReportRequest()
        {
        }

        [XmlElementAttribute("RequestKey")]
        public int RequestKey
        {
            get { return _requestKey; }
            set { _requestKey = value; }
        }

        [XmlElementAttribute("Surname")]
        public string Surname
        {
            get { return _surname; }
            set { _surname = value; }
        }

        [XmlElementAttribute("IdNumber")]
        public string IdNumber
        {
            get { return _idNumber; }
            set { _idNumber = value; }
        }
    }
}
