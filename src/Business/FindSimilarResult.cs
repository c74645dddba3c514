using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// Reply of FindSimilar, handed whole to the caller as the Result: a lowercase status element
    /// under an xml root, like the other replies.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("xml")]
    public class FindSimilarResult
    {
        private Status _status = new Status();

        public FindSimilarResult()
        {
        }

        [XmlElementAttribute("status")]
        public Status Status
        {
            get { return _status; }
            set { _status = value; }
        }
    }
}
