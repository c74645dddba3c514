using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// A hosted fingerprint as listed by the host service: the two keys that
    /// RequestData.ImportHostedFingerprint records on a request. Keys start at -1.
    /// </summary>
    [Serializable]
    public class FingerPrintHost
    {
        private int _clientKey = -1;
        private int _fingerPrintHostKey = -1;

        public FingerPrintHost()
        {
        }

        [XmlElementAttribute("ClientKey")]
        public int ClientKey
        {
            get { return _clientKey; }
            set { _clientKey = value; }
        }

        [XmlElementAttribute("FingerPrintHostKey")]
        public int FingerPrintHostKey
        {
            get { return _fingerPrintHostKey; }
            set { _fingerPrintHostKey = value; }
        }
    }
}
