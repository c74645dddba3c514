/*
 * Turns an ItemInputGroup into a serializable form whose ItemInputLineList element holds one
 * ItemInputLine element per input line. Each of those is built by ItemInputLineXml.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace LorraVan.Business
{
	[Serializable()]
	public class ItemInputGroupXML
	{
		private ItemInputGroup _itemInputGroup = new ItemInputGroup();
		private List<ItemInputLineXml> _inputLineList = new List<ItemInputLineXml>();

		public ItemInputGroupXML()
		{
			// Empty ...
		}

		public ItemInputGroupXML(ItemInputGroup aItemInputGroup)
		{
			_itemInputGroup = aItemInputGroup;
			// The wrapper list is filled once, here, in the group's order; lines added to the
			// group later do not appear in it.
			foreach (ItemInputLine iat in aItemInputGroup.InputLineList)
			{
				ItemInputLineXml iatxml = new ItemInputLineXml(iat);
				_inputLineList.Add(iatxml);
			}
		}

		[XmlArray("ItemInputLineList"), XmlArrayItem("ItemInputLine")]
		public List<ItemInputLineXml> InputLineList
		{
			get { return _inputLineList; }
			set { _inputLineList = value; }
		}
	}
}
