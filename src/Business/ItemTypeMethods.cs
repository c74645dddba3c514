/*
 * Supplies item types, narrows them to those a request can still accept, and builds new Items from
 * a chosen type. Filtering looks at what the request already holds. CreateItem copies the type's
 * descriptive and indemnity fields onto a fresh Item.
 */
using System;

using LorraVan.Business.epcvOnline;

using LorraVan.Support.Extensions;

namespace LorraVan.Business
{
	public partial class ItemTypeMethods
	{
		public void GetItemTypeListAsync(UserLogon aUserLogon, AsyncUserState aUserState)
		{
			if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");

			new ItemTypeData().GetItemTypeListAsync(aUserLogon, aUserState);
		}

		public void GetItemTypeGroupsAsync(UserLogon aUserLogon, AsyncUserState aUserState)
		{
			if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");

			new ItemTypeData().GetItemTypeGroupsAsync(aUserLogon, aUserState);
		}

		public ItemTypeList GetItemTypeList(UserLogon aUserLogon)
		{
			return new ItemTypeData().GetItemTypeList(aUserLogon);
		}

		/// <summary>
		/// Builds a new list and leaves the input unchanged. For example, if type A disallows
		/// multiples and the request already has an A item, A is dropped. Once any biometric item
		/// exists, every biometric type is dropped.
		/// </summary>
		public ItemTypeList GetItemTypeListForRequest(Request aRequest, ItemTypeList aItemTypeList)
		{
			ItemTypeList vItemTypeList = new ItemTypeList();

			// Every type faces both checks in turn, and a new RequestMethods is created for each
			// lookup.
			foreach (ItemType vItemType in aItemTypeList)
			{
				// get rid of all the nonmultiple item types the user's already added
				if (!vItemType.AllowMultiple && new RequestMethods().GetFirstItemOfType(aRequest, vItemType) != null)
				{
					continue;
				}

				// get rid of the biometrics if the user's already added one
				if (vItemType.IsBiometric && new RequestMethods().GetFirstBiometricType(aRequest) != null)
				{
					continue;
				}

				vItemTypeList.Add(vItemType);
			}

			return vItemTypeList;
		}

		public Item CreateItem(ItemType aItemType)
		{
			Item vItem = new Item();
			vItem.ItemTypeCode = aItemType.Code;
			vItem.ItemTypeName = aItemType.Name;
			vItem.IndemnityType = aItemType.IndemnityType;
			vItem.IndemnityText = aItemType.IndemnityText;
			vItem.IndemnityPrompt = aItemType.IndemnityPrompt;
			vItem.IsBioMetric = aItemType.IsBiometric;
			vItem.ItemTypeCategoryKey = aItemType.CategoryKey;
			vItem.ItemTypeTypeKey = aItemType.TypeKey;
			vItem.ItemTypeCopyAskType = aItemType.CopyAskType;
			vItem.MINKey = aItemType.MINKey;

			// Input groups are filled through Assign on the item's own InputGroupList.
			vItem.InputGroupList.Assign(aItemType.InputGroupList);

			return vItem;
		}

		public TableList GetTableList(UserLogon aUserLogon)
		{
			return new ItemTypeData().GetTableList(aUserLogon);
		}

		/// <summary>
		/// Starts the asynchronous table list load; the result arrives through aUserState.
		/// </summary>
		public void GetTablesAsyncAsync(UserLogon aUserLogon, AsyncUserState aUserState)
		{
			if (aUserLogon == null) throw new ArgumentNullException("aUserLogon");

			new ItemTypeData().GetTableListAsync(aUserLogon, aUserState);
		}
	}
}
