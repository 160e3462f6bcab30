using System.Collections.Generic;

namespace NorroLin.MatchSummary
{
	/// <summary>
	/// The substitutions being made on the substitution screen: the players coming on and the
	/// players going off, by inventory id, in pairs (same index).
	/// </summary>
	public class PlayerChangeData
	{
		public List<int> InPlayerInventoryIds = new List<int>();
		public List<int> OutPlayerInventoryIds = new List<int>();
	}
}
