/*
 * Reply that holds only a lowercase status element under an xml root; a new Status is present from
 * construction.
 */
using System;
using System.Xml.Serialization;
using System.Xml;

namespace LorraVan.Business
{
    [XmlRoot("xml")]
    [Serializable]
    public class ChangePasswordResultXml
    {
        private Status _status = new Status();

        public ChangePasswordResultXml()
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
