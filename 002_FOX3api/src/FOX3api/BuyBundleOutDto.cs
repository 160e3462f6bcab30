/*
 * Result payload that adds a list of IncludedItem entries to the SingleFoxUserOutDto fields.
 */
using System.Collections.Generic;

 namespace FOX3api
{
	public class BuyBundleOutDto : SingleFoxUserOutDto
	{
		public List<IncludedItem> includedItems {get;set;}
	}
 }
