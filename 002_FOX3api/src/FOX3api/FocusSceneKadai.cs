namespace FOX3api
{
	/// <summary>
	/// API2 FocusSceneKadai.
	/// </summary>
	public class FocusSceneKadai
	{
		/// <summary>
		/// Kadai shown in a focus scene, with the side it plays on.
		/// </summary>
		public FocusSceneKadai () { }

		/// <summary>
		/// API2 effect of kadai.
		/// </summary>
		public KadaiEffect kadaiEffect { get; set; }
		/// <summary>
		/// Kadai id.
		/// </summary>
		public int kadaiId { get; set; }
		/// <summary>
		/// Position id of the player acting out the kadai.
		/// </summary>
		public int kadaiPlayerPosId { get; set; }
		/// <summary>
		/// Displayed side progression of kadai.
		/// </summary>
		public GoalSide side { get; set; }
	}
}
