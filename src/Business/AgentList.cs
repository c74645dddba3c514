/*
 * Holds agents as a plain List<Agent>. The XmlRoot names the serialized list element AgentList.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    /// <summary>
    /// List of agents.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("AgentList")]
    public class AgentList : List<Agent>
    {
        public AgentList()
            : base()
        {
        }
    }
}
