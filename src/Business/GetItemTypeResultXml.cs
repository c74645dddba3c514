/*
 * Shapes an item-type result for XmlSerializer under an xml root element: a status element, then
 * an ItemTypeList element holding one ItemType element per entry. Both members exist from
 * construction, so neither starts out null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorraVan.Business
{
	// --------------------------------------------------------------------------------------------
	[Serializable()]
	[XmlRootAttribute("xml")]
	public class GetItemTypeResultXml
	{
		#region Private Variables
		private Status _status = new Status();
		/// <summary>
		/// Created empty here so a result without item types still serializes the wrapper element.
		/// </summary>
		private ItemTypeList _itemTypeList = new ItemTypeList();

		#endregion

		#region Constructors and Destructors

		public GetItemTypeResultXml()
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
		/// List of Item Types
		/// </summary>
		[XmlArrayItem("ItemType")]
		[XmlArray("ItemTypeList")]
		public ItemTypeList ItemTypeList
		{
			get { return _itemTypeList; }
			set { _itemTypeList = value; }
		}

		#endregion

	}
}
