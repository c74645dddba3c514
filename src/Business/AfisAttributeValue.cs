using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// One allowed value of an AFIS request property and the device code it maps to.
    /// </summary>
    [Serializable]
    public class AfisAttributeValue
    {
        private string _value = null;
        private string _code = null;

        public AfisAttributeValue()
        {
        }

        [XmlElementAttribute("Value")]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        [XmlElementAttribute("Code")]
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }
    }
}
