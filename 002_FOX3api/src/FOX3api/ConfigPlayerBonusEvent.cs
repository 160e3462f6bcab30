using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// API2 ConfigPlayerBonusEvent.
	/// </summary>
	public class ConfigPlayerBonusEvent : ConfigEventMeta
	{
		/// <summary>
		/// Bonus event that raises special skill levels for players matching conditionType and
		/// conditionValueCSV. Rarities in excludeRaritiesCSV are skipped, and bonusValueLimit caps
		/// the increase.
		/// </summary>
		public ConfigPlayerBonusEvent () { }
		
		/// <summary>
		/// Bonus effect target type ID.
		/// </summary>
		public int bonusTableId { get; set; }
		/// <summary>
		/// Special skills limit value. Up to this value during the event and grant a special skill increases to 5th. Negative value is meaningless!
		/// </summary>
		public int bonusValueLimit { get; set; }
		/// <summary>
		/// Target conditional class.
		/// </summary>
		public ConfigPlayerBonusEventType conditionType { get; set; }
		/// <summary>
		/// Target condition value (Position is the case of value of ConfigPlayerPosition specifies the value).
		/// </summary>
		public string conditionValueCSV { get; set; }
		/// <summary>
		/// It does not increase to 5 the special skills levels displayed in this event rarity list.
		/// </summary>
		public string excludeRaritiesCSV { get; set; }
	}
}
