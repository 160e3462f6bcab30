/// <summary>
/// マーケットの種類
/// </summary>
public enum UniRateMarketType
{
	/// <summary>
	/// Values are implicit: GooglePlay is 0 and AmazonAppstore is 1.
	/// </summary>
	GooglePlay,
	AmazonAppstore
}
