using System;
using System.Collections;
using System.Collections.Generic;

namespace Sage.Applications.SDataIntegration
{
	/// <summary>
	/// Merges category records into line items.
	/// </summary>
	internal static class CategoryRecordConsolidator
	{
		/// <summary>
		/// Returns LineItems in the order first met. With bCheckForEquivalentCategories, records whose
		/// named properties are equal go into one line item, the amounts of each category summed;
		/// otherwise every record is its own line item. Library records are not read.
		/// </summary>
		public static ArrayList GetConsolidatedItems(object[] oaLibraryRecords,
		                                             CategoryRecord[] craRecords,
		                                             bool bCheckForEquivalentCategories,
		                                             string[] saPropertyNamesToCheck)
		{
			ArrayList alItems = new ArrayList();
			Dictionary<string, LineItem> dictItems = new Dictionary<string, LineItem>();

			foreach (CategoryRecord cr in craRecords)
			{
				string strKey = TransactionHandler.CreateSortKey(cr.GetProperties(saPropertyNamesToCheck));
				LineItem liItem;

				if (!bCheckForEquivalentCategories || !dictItems.TryGetValue(strKey, out liItem))
				{
					liItem = cr.CreateLineItem();
					dictItems[strKey] = liItem;
					alItems.Add(liItem);
				}

				double dAmount = 0.0;
				try
				{
					dAmount = Convert.ToDouble(cr.Amount);
				}
				catch { }

				liItem.GetLineItemAmountsForCategory(cr.Category).Amount += dAmount;
			}

			return alItems;
		}
	}
}
