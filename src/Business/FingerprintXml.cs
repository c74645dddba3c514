/*
 * Carries a Fingerprint together with an AFISRequest under an xml root. Both start as new empty
 * objects, so a bare instance writes both elements.
 */
using System;
using Weltadex.PCV.Business.AFIS;
using System.Xml;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    [XmlRoot("xml")]
    [Serializable]
    public class FingerprintXml
    {
        private Fingerprint _fingerprint = new Fingerprint();
        private AFISRequest _afisRequest = new AFISRequest();
        public FingerprintXml()
        {
        }
        public Fingerprint Fingerprint
        {
            get { return this._fingerprint; }
            set { this._fingerprint = value; }
        }
        /// <summary>
        /// The element name is fixed as AFISRequest, not taken from the property name AfisRequest.
        /// </summary>
        [XmlElement("AFISRequest")]
        public Weltadex.PCV.Business.AFIS.AFISRequest AfisRequest
        {
            get { return _afisRequest; }
            set { _afisRequest = value; }
        }
    }
}
