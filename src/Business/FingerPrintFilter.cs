using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// The criteria sent when listing hosted fingerprints (FingerPrintFilterXml): the client whose
    /// fingerprints are listed, or -1 for all.
    /// </summary>
    [Serializable]
    public class FingerPrintFilter
    {
        private int _clientKey = -1;

        public FingerPrintFilter()
        {
        }

        [XmlElementAttribute("ClientKey")]
        public int ClientKey
        {
            get { return _clientKey; }
            set { _clientKey = value; }
        }
    }
}
