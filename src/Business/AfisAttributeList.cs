using System;
using System.Collections.Generic;

namespace LorraVan.Business
{
    /// <summary>
    /// The attributes of an AfisType.
    /// </summary>
    [Serializable]
    public class AfisAttributeList : List<AfisAttribute>
    {
        public AfisAttributeList()
            : base()
        {
        }

        /// <summary>
        /// The first attribute whose Property equals aProperty, or null.
        /// </summary>
        public AfisAttribute ByProperty(string aProperty)
        {
            foreach (AfisAttribute vAttribute in this)
            {
                if (vAttribute.Property == aProperty) return vAttribute;
            }
            return null;
        }
    }
}
