using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// A client of the client tree (branerexGetClientTree): its key, its name and the key of the
    /// client above it (-1 at the top of the tree).
    /// </summary>
    [Serializable]
    public class Client
    {
        private int _key = -1;
        private string _name = null;
        private int _parentKey = -1;

        public Client()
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

        [XmlElementAttribute("ParentKey")]
        public int ParentKey
        {
            get { return _parentKey; }
            set { _parentKey = value; }
        }
    }
}
