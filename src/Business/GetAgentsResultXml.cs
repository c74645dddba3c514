/*
 * Shapes an agent-list result for XmlSerializer under an xml root element: a status element, then
 * an AgentList element that wraps one Agent element per entry, as the array attributes on the list
 * property set out.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorraVan.Business
{
	// --------------------------------------------------------------------------------------------
	[Serializable()]
	[XmlRootAttribute("xml")]
	public class GetAgentsResultXml
	{
		#region Private Variables
		private Status _status = new Status();
		/// <summary>
		/// Created up front, so a result with no agents still writes an empty AgentList wrapper and
		/// a reader never starts from a null list.
		/// </summary>
		private AgentList _agentList = new AgentList();

		#endregion

		#region Constructors and Destructors
		public GetAgentsResultXml()
		{
			// Does nothing.
		}
		#endregion

		#region XML serializable properties
		/// <summary>
		/// Status of the result.
		/// </summary>
		[XmlElement("status")]
		public Status Status
		{
			get { return _status; }
			set { _status = value; }
		}

		/// <summary>
		/// List of Agents
		/// </summary>
		[XmlArrayItem("Agent")]
		[XmlArray("AgentList")]
		public AgentList AgentList
		{
			get { return _agentList; }
			set { _agentList = value; }
		}

		#endregion

	}
}
