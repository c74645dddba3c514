/*
 * Holds countries as a plain List<Country>. The XmlRoot names the serialized list element
 * CountryList.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// List of countries.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("CountryList")]
    public class CountryList : List<Country>
    {
        public CountryList()
            : base()
        {
        }
    }
}
