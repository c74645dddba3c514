/*
 * Reply with a lowercase status element and a CountryList under an xml root.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    [XmlRoot("xml")]
    [Serializable]
    public class GetCountriesResultXml
    {
        private Status _status = new Status();
        private CountryList _countryList = new CountryList();

        public GetCountriesResultXml()
        {
        }

        [XmlElement("status")]
        public Status Status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        /// <summary>
        /// Each entry is written as a Country element; the list starts empty, so an empty
        /// CountryList element appears when nothing is added.
        /// </summary>
        [XmlArray("CountryList")]
        [XmlArrayItem("Country")]
        public CountryList CountryList
        {
            get { return this._countryList; }
            set { this._countryList = value; }
        }

    }
}
