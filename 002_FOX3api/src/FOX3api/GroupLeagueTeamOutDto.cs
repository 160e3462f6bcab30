
/*
 * Adds an opponent TeamData typed with ConfigTeamItemMeta to the inherited user fields.
 */
namespace FOX3api {
	public class GroupLeagueTeamOutDto : SingleFoxUserOutDto {
		public GroupLeagueTeamOutDto() { }

		// 所属グループの情報
		public TeamData<ConfigTeamItemMeta> opponent { get; set; }
	}
}
