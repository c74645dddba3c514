using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// Reply of branerexAuthenticate: a lowercase status element and the SmartEnvironment under an
    /// xml root. Both start non-null, so a reply missing either element still reads.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("xml")]
    public class XmlSmartEnvironment
    {
        private Status _status = new Status();
        private SmartEnvironment _smartEnvironment = new SmartEnvironment();

        public XmlSmartEnvironment()
        {
        }

        [XmlElementAttribute("status")]
        public Status Status
        {
            get { return _status; }
            set { _status = value; }
        }

        [XmlElementAttribute("SmartEnvironment")]
        public SmartEnvironment SmartEnvironment
        {
            get { return _smartEnvironment; }
            set { _smartEnvironment = value; }
        }
    }
}
