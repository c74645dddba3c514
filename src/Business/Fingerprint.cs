using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// A fingerprint sent for hosting; XmlSerializer writes the bytes as base64 text.
    /// </summary>
    [Serializable]
    public class Fingerprint
    {
        private byte[] _fingerprintData = null;

        public Fingerprint()
        {
        }

        [XmlElementAttribute("FingerprintData")]
        public byte[] FingerprintData
        {
            get { return _fingerprintData; }
            set { _fingerprintData = value; }
        }
    }
}
