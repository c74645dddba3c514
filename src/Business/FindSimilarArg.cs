using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// The search argument of FindSimilar: the name to find similar names for. The caller puts it
    /// in AsyncUserState.Data, and it is sent as its own document, not inside an xml wrapper.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("FindSimilarArg")]
    public class FindSimilarArg
    {
        private string _name = null;

        public FindSimilarArg()
        {
        }

        [XmlElementAttribute("Name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }
}
