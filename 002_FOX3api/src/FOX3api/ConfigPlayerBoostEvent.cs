using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// API2: Boost event: It also raises the parameters of high-rating players.
	/// </summary>
	public class ConfigPlayerBoostEvent : ConfigEventMeta
	{
		/// <summary>
		/// Boost event that raises up to five primary parameters for matching players. Each
		/// parameter is set by a type and value pair with the same index, so param3BoostType pairs
		/// only with param3BoostValue.
		/// </summary>
		public ConfigPlayerBoostEvent () { }

		/// <summary>
		/// Target condition type.
		/// </summary>
		public ConfigPlayerBoostEventType conditionType { get; set; }
		/// <summary>
		/// Target condition value (ConfigPlayerPosition the specified value for the case of position).
		/// </summary>
		public string conditionValueCSV { get; set; }
		/// <summary>
		/// Parameter 1 rising rate.
		/// </summary>
		public ConfigPlayerPrimaryParameter param1BoostType { get; set; }
		/// <summary>
		/// Parameter 1 increasing value.
		/// </summary>
		public float param1BoostValue { get; set; }
		/// <summary>
		/// Parameters 2 rising rate.
		/// </summary>
		public ConfigPlayerPrimaryParameter param2BoostType { get; set; }
		/// <summary>
		/// Parameter 2 increase in value.
		/// </summary>
		public float param2BoostValue { get; set; }
		/// <summary>
		/// Parameters 3 rising rate.
		/// </summary>
		public ConfigPlayerPrimaryParameter param3BoostType { get; set; }
		/// <summary>
		/// Parameter 3 increasing value.
		/// </summary>
		public float param3BoostValue { get; set; }
		/// <summary>
		/// Parameters 4 rising rate.
		/// </summary>
		public ConfigPlayerPrimaryParameter param4BoostType { get; set; }
		/// <summary>
		/// Parameter 4 increasing value.
		/// </summary>
		public float param4BoostValue { get; set; }
		/// <summary>
		/// Parameters 5 rising rate.
		/// </summary>
		public ConfigPlayerPrimaryParameter param5BoostType { get; set; }
		/// <summary>
		/// Parameter 5 increasing value.
		/// </summary>
		public float param5BoostValue { get; set; }

	}
}
