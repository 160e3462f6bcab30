/*
 * Plain data holders for a group league mode. The config subclasses add id arrays to inherited
 * config types, and the rank, status and reward classes carry per-team standings, progress and
 * granted rewards. Every property is an auto-property and no constructor sets anything, so arrays,
 * lists and dictionaries stay null until something assigns them.
 */
using System.Collections.Generic;

namespace FOX3api
{
	public class GroupLeagueConfig : ConfigGroupLeague
	{
		public GroupLeagueConfig()
		{
		}

		public int[] practiceTeamIds { get; set; }

		public int[] stageIds { get; set; }
	}
	public class GroupLeagueDifficultyConfig : ConfigGroupLeagueDifficulty
	{
		public GroupLeagueDifficultyConfig()
		{
		}

		public int[] groupIds { get; set; }
	}
	public class GroupLeagueRank : AbstractChangeableObject
	{
		public GroupLeagueRank()
		{
		}

		public int drawCount { get; set; }

		public int goalsLost { get; set; }

		public int goalsScored { get; set; }

		public int loseCount { get; set; }

		public string name { get; set; }

		public int points { get; set; }

		public int rank { get; set; }

		public int teamId { get; set; }

		public int winCount { get; set; }
	}
	public class GroupLeagueReward : BaseReward
	{
		public GroupLeagueReward()
		{
		}

		/// <summary>
		/// Lists come in three parallel sets for match, group and event clears, each with item
		/// ints, overflow PresentedItem entries and PlayerReturnType entries; lvlUpInfo sits
		/// outside these sets.
		/// </summary>
		public List<int> eventClearItemRewards { get; set; }

		public List<PresentedItem> eventClearOverflowPresents { get; set; }

		public List<PlayerReturnType> eventClearPlayerRewards { get; set; }

		public List<int> groupClearItemRewards { get; set; }

		public List<PresentedItem> groupClearOverflowPresents { get; set; }

		public List<PlayerReturnType> groupClearPlayerRewards { get; set; }

		public LevelUpInfo lvlUpInfo { get; set; }

		public List<int> matchClearItemRewards { get; set; }

		public List<PresentedItem> matchClearOverflowPresents { get; set; }

		public List<PlayerReturnType> matchClearPlayerRewards { get; set; }
	}
	public class GroupLeagueStageConfig : ConfigGroupLeagueStage
	{
		public GroupLeagueStageConfig()
		{
		}

		public int captainId { get; set; }

		public int nationalityId { get; set; }
	}
	public class GroupLeagueStatus : AbstractChangeableObject
	{
		public GroupLeagueStatus()
		{
		}

		public int currentDifficultyId { get; set; }

		public int currentGroupId { get; set; }

		/// <summary>
		/// A nested map with two int keys leading to an int. The indexer throws
		/// KeyNotFoundException on a missing key, so use TryGetValue at both levels.
		/// </summary>
		public Dictionary<int, Dictionary<int, int>> diffToClearedGroupToRank { get; set; }

		public string groupStatus { get; set; }

		public int practiceProgress { get; set; }
	}
}
