/// <summary>
/// 試合のチーム
/// </summary>
public enum MatchTeam
{
	HOME = 0,
	AWAY = 1,

	/// <summary>
	/// NUM_MATCH_TEAMS equals 2, the team count; keep it last.
	/// </summary>
	NUM_MATCH_TEAMS,
}
