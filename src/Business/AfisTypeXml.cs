/*
 * Carries one AfisType under an xml root, starting from a new empty AfisType.
 */
using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    [XmlRoot("xml")]
    [Serializable]
    public class AfisTypeXml
    {

        private AfisType _afisType = new AfisType();

        public AfisTypeXml()
        {
        }
        
        public AfisType AfisType
        {
            get { return this._afisType; }
            set { this._afisType = value; }
        }
    }
}
