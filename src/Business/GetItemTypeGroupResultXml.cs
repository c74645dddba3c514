/*
 * Shapes an item-type-group result for XmlSerializer under an xml root element: a status element,
 * then an ItemTypeGroupList element holding one ItemTypeGroup element per entry. Both members are
 * created with the object, so readers find them non-null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorraVan.Business
{
	// --------------------------------------------------------------------------------------------
	[Serializable()]
	[XmlRootAttribute("xml")]
	public class GetItemTypeGroupResultXml
	{
		#region Private Variables
		private Status _status = new Status();
		private ItemTypeGroupList _itemTypeGroupList = new ItemTypeGroupList();

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to build this object when
		/// reading, which is why this empty one exists.
		/// </summary>
		public GetItemTypeGroupResultXml()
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
		/// List of Item Type Groups
		/// </summary>
		[XmlArray("ItemTypeGroupList")]
		[XmlArrayItem("ItemTypeGroup")]
		public ItemTypeGroupList ItemTypeGroupList
		{
			get { return _itemTypeGroupList; }
			set { _itemTypeGroupList = value; }
		}

		#endregion
	}
}
