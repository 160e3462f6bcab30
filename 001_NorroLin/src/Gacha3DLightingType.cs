/// <summary>
/// ガチャ演出の照明タイプ
/// </summary>
public enum Gacha3DLightingType
{
	SUNNY = 0,
	EVENING = 1,
	NIGHT = 2,
}
