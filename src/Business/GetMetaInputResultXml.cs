/*
 * Reply that pairs a lowercase status element with a MetaInput element under an xml root. Both
 * start as new empty objects, so a bare instance still writes both elements.
 */
using System;
using System.Xml.Serialization;
using System.Xml;

namespace LorraVan.Business
{
    [XmlRoot("xml")]
    [Serializable]
    public class GetMetaInputResultXml
    {
        private MetaInput _metaInput = new MetaInput();
        private Status _status = new Status();

        public GetMetaInputResultXml()
        {
        }

        [XmlElement("status")]
        public Status Status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        [XmlElement("MetaInput")]
        public MetaInput MetaInput
        {
            get { return this._metaInput; }
            set { this._metaInput = value; }
        }
    }

}
