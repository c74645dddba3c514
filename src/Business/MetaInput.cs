/*
 * Carries a nullable key and a list of input groups as XML under the root "MetaInput". The list
 * starts empty rather than null and is written as an InputGroupList element holding one InputGroup
 * element per entry. MINKey stays null until assigned.
 */
using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    [Serializable]
    [XmlRootAttribute("MetaInput")]
    public class MetaInput
    {
        #region Private Members
        private int? _minKey = null;
        private InputGroupList _inputGroupList = new InputGroupList();
        #endregion

        [XmlArray("InputGroupList"), XmlArrayItem("InputGroup")]
        public InputGroupList InputGroupList
        {
            get { return _inputGroupList; }
            set { _inputGroupList = value; }
        }


        public int? MINKey
        {
            get
            {
                return _minKey;
            }
            set
            {
                _minKey = value;
            }
        }

        public MetaInput()
        {

        }
        
    }
}
