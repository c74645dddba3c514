/*
 * Reply to a lookup-table query: a lowercase status element plus a TableList element with one
 * Table element per entry. Both start empty, so neither element is missing when nothing is set.
 */
using System;
using System.Xml.Serialization;
using System.Xml;

namespace LorraVan.Business
{
    [XmlRoot("xml")]
    [Serializable]
    public class GetTablesResultXml
    {
        private Status _status = new Status();
        private TableList _tableList = new TableList();

        public GetTablesResultXml()
        {
        }

        [XmlElement("status")]
        public Status Status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        [XmlArray("TableList")]
        [XmlArrayItem("Table")]
        public TableList TableList
        {
            get { return this._tableList; }
            set { this._tableList = value; }
        }
    }

}
