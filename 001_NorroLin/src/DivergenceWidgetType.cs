/// <summary>
/// Values of the divergence configs' widgetType: how a plate shows its subtitle. Difficulty and
/// league plates use Difficulty or Journey, road map stages StageWidget or RoadRankWidget.
/// </summary>
public static class DivergenceWidgetType
{
	public const int Difficulty = 0;
	public const int Journey = 1;
	public const int StageWidget = 0;
	public const int RoadRankWidget = 1;
}
