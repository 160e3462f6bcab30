using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// API2 tournament stage config.
	/// </summary>
	public class DivergenceMatchStageConfig : ConditionalAccessObject
	{
		/// <summary>
		/// Stage entry holding the opponent user and team.
		/// </summary>
		public DivergenceMatchStageConfig () { }

		/// <summary>
		/// Banner name shown for this stage.
		/// </summary>
		public string banner { get; set; }
		/// <summary>
		/// Position of the stage.
		/// </summary>
		public int number { get; set; }
		/// <summary>
		/// PublicUser API2 opposing.
		/// </summary>
		public PublicUser opponent { get; set; }
		/// <summary>
		/// API2 tournament platform.
		/// </summary>
		public ConfigDivergenceMatchStage stage { get; set; }
		/// <summary>
		/// API2 tournament of their team.
		/// </summary>
		public TeamData<ConfigTeamItemMeta> team { get; set; }
		/// <summary>
		/// Web view name shown for this stage.
		/// </summary>
		public string webview { get; set; }
	}
}
