using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// The AFIS mapping or input description from the online service: for each AFIS request
    /// property (IdentifierType, Gender, ...) the values allowed and the code the device takes for
    /// each. Kept in the offline cache.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("AfisType")]
    public class AfisType
    {
        private AfisAttributeList _attributes = new AfisAttributeList();

        public AfisType()
        {
        }

        [XmlArray("Attributes")]
        [XmlArrayItem("Attribute")]
        public AfisAttributeList Attributes
        {
            get { return _attributes; }
            set { _attributes = value; }
        }
    }
}
