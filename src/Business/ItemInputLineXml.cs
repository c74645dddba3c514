/*
 * Turns an ItemInputLine into a serializable form: its line number is passed through, and its
 * attributes become an ItemAttributeList element with one ItemAttribute element per attribute,
 * each wrapped by ItemAttributeXml.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace LorraVan.Business
{
	[Serializable()]
	public class ItemInputLineXml
	{
		private List<ItemAttributeXml> _itemAttributeList = new List<ItemAttributeXml>();

		private ItemInputLine _itemInputLine = new ItemInputLine();


		public ItemInputLineXml()
		{
			// Empty ...
		}

		public ItemInputLineXml(ItemInputLine aItemInputLine)
		{
			_itemInputLine = aItemInputLine;
			// Built once, in the line's order, so attributes added to the line afterwards are not
			// in this list.
			foreach (ItemAttribute iat in aItemInputLine.ItemAttributeList)
			{
				ItemAttributeXml iatxml = new ItemAttributeXml(iat);
				_itemAttributeList.Add(iatxml);
			}
		}

		/// <summary>
		/// Reads and writes the wrapped line directly rather than keeping its own copy.
		/// </summary>
		public int LineNumber
		{
			get { return _itemInputLine.LineNumber; }
			set { _itemInputLine.LineNumber = value; }
		}

		[XmlArray("ItemAttributeList"), XmlArrayItem("ItemAttribute")]
		public List<ItemAttributeXml> ItemAttributeList
		{
			get { return _itemAttributeList; }
			set { _itemAttributeList = value; }
		}
	}
}
