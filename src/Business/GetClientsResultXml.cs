/*
 * Shapes a client-list result for XmlSerializer under an xml root element: a status element, then
 * a ClientList element that wraps one Client element per entry. The list property's array
 * attributes fix those element names.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorraVan.Business
{
	// --------------------------------------------------------------------------------------------
	[Serializable()]
	[XmlRootAttribute("xml")]
	public class GetClientsResultXml
	{
		#region Private Variables
		private Status _status = new Status();
		/// <summary>
		/// Starts as an empty list rather than null, so code that fills the result can use it at
		/// once and an empty result still carries the wrapper.
		/// </summary>
		private ClientList _clientList = new ClientList();

		#endregion

		#region Constructors and Destructors
		public GetClientsResultXml()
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
		/// List of PcvClient.
		/// </summary>
		[XmlArray("ClientList"), XmlArrayItem("Client")]
		public ClientList ClientList
		{
			get { return _clientList; }
			set { _clientList = value; }
		}

		#endregion

	}
}
