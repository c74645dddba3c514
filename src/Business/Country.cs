using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// A country of the country list (branerexGetCountries): its code and its name.
    /// </summary>
    [Serializable]
    public class Country
    {
        private string _code = null;
        private string _name = null;

        public Country()
        {
        }

        [XmlElementAttribute("Code")]
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        [XmlElementAttribute("Name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }
}
