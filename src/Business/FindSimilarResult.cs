using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// Reply of FindSimilar, handed whole to the caller as the Result: a lowercase status element
    /// under an xml root, like the other replies, and the similar names found.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("xml")]
    public class FindSimilarResult
    {
        private Status _status = new Status();
        private List<string> _names = new List<string>();

        public FindSimilarResult()
        {
        }

        [XmlElementAttribute("status")]
        public Status Status
        {
            get { return _status; }
            set { _status = value; }
        }

        [XmlArray("NameList"), XmlArrayItem("Name")]
        public List<string> Names
        {
            get { return _names; }
            set { _names = value; }
        }
    }
}
