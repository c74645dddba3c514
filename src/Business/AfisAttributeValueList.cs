using System;
using System.Collections.Generic;

namespace LorraVan.Business
{
    /// <summary>
    /// The allowed values of one AFIS attribute.
    /// </summary>
    [Serializable]
    public class AfisAttributeValueList : List<AfisAttributeValue>
    {
        public AfisAttributeValueList()
            : base()
        {
        }

        /// <summary>
        /// The first entry whose Value equals aValue, or null.
        /// </summary>
        public AfisAttributeValue ByValue(string aValue)
        {
            foreach (AfisAttributeValue vValue in this)
            {
                if (vValue.Value == aValue) return vValue;
            }
            return null;
        }
    }
}
