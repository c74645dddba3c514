using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// The search argument of FindSimilar. The caller puts it in AsyncUserState.Data, and it is sent
    /// as its own document, not inside an xml wrapper; nothing in the library reads its fields.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("FindSimilarArg")]
    public class FindSimilarArg
    {
        public FindSimilarArg()
        {
        }
    }
}
