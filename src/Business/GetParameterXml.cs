/*
 * Reply that pairs a lowercase status element with an ExtParameter element under an xml root. Both
 * start as new empty objects, so a parameterless instance still writes both elements.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    [XmlRoot("xml")]
    [Serializable]
    public class GetParameterXml
    {
        private Status _status = new Status();
        private ExtParameter _extParameter = new ExtParameter();

        public GetParameterXml()
        {
        }

        [XmlElement("status")]
        public Status Status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        [XmlElement("ExtParameter")]
        public ExtParameter ExtParameter
        {
            get { return _extParameter; }
            set { this._extParameter = value; }
        }
    }

}
