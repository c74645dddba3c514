using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// One named value of an ArgumentList; every value travels as a string.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("Argument")]
    public class Argument
    {
        private string _name = null;
        private string _value = null;

        public Argument()
        {
        }

        [XmlElementAttribute("Name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [XmlElementAttribute("Value")]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
