/*
 * Pairs a lookup table's integer key with its name for XML, with no behaviour.
 */
using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// A lookup table (branerexGetTables): its key and its name.
    /// </summary>
    [Serializable]
    public class Table
    {
        /// <summary>
        /// Starts at -1 and, as a plain int, is always written, so an unset key reads back as -1.
        /// </summary>
        private int _key = -1;
        private string _name = null;

        public Table()
        {
        }

        [XmlElementAttribute("Key")]
        public int Key
        {
            get { return _key; }
            set { _key = value; }
        }

        [XmlElementAttribute("Name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }
}
