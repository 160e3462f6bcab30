/*
 * Links one kadai id to an owner position id, other position ids and a goal side.
 */
using System.Collections.Generic;

namespace FOX3api
{
	public class GroupKadai
	{
		public GroupKadai()
		{
		}

		public int kadaiId { get; set; }

		public int ownerPosId { get; set; }

		public List<int> playerPosIds { get; set; }

		public GoalSide side { get; set; }
	}
}
