/*
 * Reply with a lowercase status element and a PrepaidPoolList under an xml root.
 */
using System;
using System.Xml.Serialization;
using System.Xml;

namespace LorraVan.Business
{
    [XmlRoot("xml")]
    [Serializable]
    public class GetPrepaidPoolTotalsResultXml
    {
        private Status _status = new Status();
        private PrepaidPoolList _prepaidPoolList = new PrepaidPoolList();

        public GetPrepaidPoolTotalsResultXml()
        {
        }

        [XmlElement("status")]
        public Status Status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        /// <summary>
        /// Each pool is written as a PrepaidPool element; the list starts empty, so an empty
        /// PrepaidPoolList element appears when the reply adds no pools.
        /// </summary>
        [XmlArray("PrepaidPoolList")]
        [XmlArrayItem("PrepaidPool")]
        public PrepaidPoolList PrepaidPoolList
        {
            get { return this._prepaidPoolList; }
            set { this._prepaidPoolList = value; }
        }
    }
}
