/*
 * Shapes a single-agent result for XmlSerializer under an xml root element: a status element, then
 * an Agent element that takes its name from the property because no attribute renames it. Both
 * parts start as fresh instances, so neither reads back null unless a caller assigns null.
 */
using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
	// --------------------------------------------------------------------------------------------
	[Serializable()]
	[XmlRootAttribute("xml")]
	public class GetAgentResultXml
	{
		#region Private Variables
		private Status _status = new Status();
		private Agent _agent = new Agent();

		#endregion

		#region Constructors and Destructors
		public GetAgentResultXml()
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

		public Agent Agent
		{
			get { return _agent; }
			set { _agent = value; }
		}

		#endregion

	}
}
