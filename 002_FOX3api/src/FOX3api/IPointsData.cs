namespace FOX3api
{
	/// <summary>
	/// A ranking row that carries points.
	/// </summary>
	public interface IPointsData
	{
		int points { get; }
	}
}
