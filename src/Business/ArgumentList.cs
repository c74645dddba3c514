using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// The named arguments sent to and read back from the services.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("ArgumentList")]
    public class ArgumentList : List<Argument>
    {
        public ArgumentList()
            : base()
        {
        }

        /// <summary>
        /// The first argument with the given name, or null when there is none.
        /// </summary>
        public Argument ArgumentByName(string aName)
        {
            return Find(x => x.Name == aName);
        }
    }
}
