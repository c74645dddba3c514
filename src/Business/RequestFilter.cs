using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// The search criteria sent with a request search (RequestFilterXml): a request matches when
    /// each criterion that is set equals its field.
    /// </summary>
    [Serializable]
    public class RequestFilter
    {
        private string _surname = null;
        private string _idNumber = null;

        public RequestFilter()
        {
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
