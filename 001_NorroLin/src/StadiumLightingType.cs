/// <summary>
/// スタジアムの照明タイプ
/// </summary>
public enum StadiumLightingType
{
	/// <summary>
	/// Values 0 to 2 and 3 to 5 form two sunny, evening, night sets.
	/// </summary>
	SUNNY_0 = 0,
	EVENING_0 = 1,
	NIGHT_0 = 2,
	SUNNY_1 = 3,
	EVENING_1 = 4,
	NIGHT_1 = 5,

	NUM_STADIUM_LIGHTING_TYPE,
}
