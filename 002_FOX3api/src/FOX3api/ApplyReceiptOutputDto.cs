/*
 * Result payload that adds a bonus amount, a ConfigItem and an omakeItems list of ints to
 * SingleFoxUserOutDto.
 */
using System.Collections.Generic;

 namespace FOX3api
{
	public class ApplyReceiptOutputDto : SingleFoxUserOutDto
	{
		public int bonusAmount {get;set;}
		public ConfigItem item {get;set;}
		public List<int> omakeItems {get;set;}
	}
 }
