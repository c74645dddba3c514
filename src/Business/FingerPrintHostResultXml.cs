/*
 * Reply with a lowercase status element and a list of fingerprint hosts, one FingerPrintHost
 * element per entry, under an xml root.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    [XmlRoot("xml")]
    [Serializable]
    public class FingerPrintHostResultXml
    {
        private Status _status = new Status();
        /// <summary>
        /// Starts as null rather than empty, so no FingerPrintHostList element is written until a
        /// list is assigned or read in.
        /// </summary>
        private List<FingerPrintHost> _fingerPrintHostList = null;

        public FingerPrintHostResultXml()
        {
        }

        [XmlElement("status")]
        public Status Status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        [XmlArray("FingerPrintHostList")]
        [XmlArrayItem("FingerPrintHost")]
        public List<FingerPrintHost> FingerPrintHostList
        {
            get { return this._fingerPrintHostList; }
            set { this._fingerPrintHostList = value; }
        }
    }
}
