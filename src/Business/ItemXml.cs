/*
 * Wraps an Item so XmlSerializer can read and write it as an Item element, with each field exposed
 * as a string. Scalar properties read and write straight through to the wrapped _item, so setting
 * them changes the Item given to the constructor. Input groups are held in a separate list of
 * ItemInputGroupXML wrappers, which is built once at construction.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    [XmlRoot("Item")]
    [Serializable]
    public class ItemXml
    {
        private Item _item = new Item();
        private List<ItemInputGroupXML> _itemInputGroupList = new List<ItemInputGroupXML>();

        public ItemXml()
        {
        }

        public ItemXml(Item aItem)
        {
            _item = aItem;
            foreach (ItemInputGroup vItemInputGroup in _item.ItemInputGroupList)
            {
                ItemInputGroupXML vItemInputGroupXML = new ItemInputGroupXML(vItemInputGroup);
                this._itemInputGroupList.Add(vItemInputGroupXML);
            }
        }

        public string RemoteItemKey
        {
            get
            {
                return this._item.RemoteItemKey;
            }
            set
            {
                this._item.RemoteItemKey = value;
            }
        }


        public string ItemTypeCode
        {
            get
            {
                return this._item.ItemTypeCode;
            }
            set
            {
                this._item.ItemTypeCode = value;
            }
        }

        public string Indemnity
        {
            get
            {
                return this._item.Indemnity ? "true" : "false";
            }
            set
            {
                // Matching ignores case, so "True" and "TRUE" give true and any other text gives
                // false; a null value throws on ToLower.
                this._item.Indemnity = value.ToLower() == "true";
            }
        }

        public string MetaInputKey
        {
            get
            {
                return this._item.MINKey == null ? null : Convert.ToString(this._item.MINKey.Value);
            }
            set
            {
                // Convert.ToInt32 turns "12" into 12 and a null string into 0, so only text that
                // fails to parse, such as "abc", clears the key to null.
                try
                {
                    this._item.MINKey = Convert.ToInt32(value);
                }
                catch
                {
                    this._item.MINKey = null;
                }

            }
        }

        [XmlArray("ItemInputGroupList")]
        [XmlArrayItem("ItemInputGroup")]
        public List<ItemInputGroupXML> ItemInputGroupList
        {
            get { return this._itemInputGroupList; }
            set { this._itemInputGroupList = value; }
        }
    }
}
