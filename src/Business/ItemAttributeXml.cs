/*
 * Lets XmlSerializer read and write an ItemAttribute as an ItemAttribute element with Value, Index
 * and SystemCode children, by passing each property straight through to the wrapped instance.
 */
using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
	[Serializable()]
	[XmlRootAttribute("ItemAttribute")]
	public class ItemAttributeXml
	{
		ItemAttribute _itemAttribute = new ItemAttribute();

		public ItemAttributeXml()
		{
			// Does nothing.
		}

		#region | Construtors and Destructors |
		public ItemAttributeXml(ItemAttribute aItemAttribute)
		{
			// Holds the given instance; every property below reads and writes through it.
			_itemAttribute = aItemAttribute;
		}

		#endregion

		#region XML serializable properties

		public String Value
		{
			get { return _itemAttribute.Value; }
			set { _itemAttribute.Value = value; }
		}

		public int Index
		{
			get { return _itemAttribute.Index; }
			set { _itemAttribute.Index = value; }
		}

		public String SystemCode
		{
			get { return _itemAttribute.SystemCode; }
			set { _itemAttribute.SystemCode = value; }
		}

		#endregion

	}
}
