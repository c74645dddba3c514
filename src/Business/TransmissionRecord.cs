using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// One entry of a container file's transmission list, found by its Identifier.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("TransmissionRecord")]
    public class TransmissionRecord
    {
        private string _identifier = null;

        public TransmissionRecord()
        {
        }

        [XmlElementAttribute("Identifier")]
        public string Identifier
        {
            get { return _identifier; }
            set { _identifier = value; }
        }
    }
}
