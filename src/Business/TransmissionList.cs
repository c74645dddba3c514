using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// The transmission history of a container file, stored as XML in its transmit section.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("TransmissionList")]
    public class TransmissionList : List<TransmissionRecord>
    {
        public TransmissionList()
            : base()
        {
        }
    }
}
