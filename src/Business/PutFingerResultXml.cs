/*
 * Reply that pairs a lowercase status element with a FingerPrintHost element under an xml root.
 * The host starts as a new FingerPrintHostExt, so its key reads -1 until the reply sets one.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    [XmlRoot("xml")]
    [Serializable]
    public class PutFingerResultXml
    {
        private Status _status = new Status();
        private FingerPrintHostExt _fingerPrintHostExt = new FingerPrintHostExt();

        public PutFingerResultXml()
        {
        }

        [XmlElement("status")]
        public Status Status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        [XmlElement("FingerPrintHost")]
        public FingerPrintHostExt FingerPrintHostExt
        {
            get { return this._fingerPrintHostExt; }
            set { this._fingerPrintHostExt = value; }
        }
    }
}
