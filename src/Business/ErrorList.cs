using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// The error messages of a container file, stored as XML in its security section.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("ErrorList")]
    public class ErrorList : List<string>
    {
        public ErrorList()
            : base()
        {
        }
    }
}
