/*
 * Carries a PrerequisiteGroupExList under an xml root, in an element named after the property and
 * starting as an empty list.
 */
using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    [XmlRoot("xml")]
    [Serializable]
    public class PrerequisiteGroupXml
    {
        private PrerequisiteGroupExList _prerequisiteGroupList = new PrerequisiteGroupExList();
        public PrerequisiteGroupXml()
        {
        }

        public PrerequisiteGroupExList PrerequisiteGroupList
        {
            get { return this._prerequisiteGroupList; }
            set { this._prerequisiteGroupList = value; }
        }

    }
}
