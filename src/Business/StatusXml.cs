/*
 * General reply that carries only a status, written as a lowercase status element under an xml
 * root.
 */
using System;
using System.Xml.Serialization;
using System.Xml;

namespace LorraVan.Business
{
    [XmlRoot("xml")]
    [Serializable]
    public class StatusXml
    {
        private Status _status = new Status();

        public StatusXml()
        {
        }

        [XmlElement("status")]
        public Status Status
        {
            get { return this._status; }
            set { this._status = value; }
        }

    }
}
