/*
 * Holds clients as a flat List<Client>. The tree exists only through each entry's ParentKey.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// List of clients.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("ClientList")]
    public class ClientList : List<Client>
    {
        public ClientList()
            : base()
        {
        }
    }
}
