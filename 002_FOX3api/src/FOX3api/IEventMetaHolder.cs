namespace FOX3api
{
	/// <summary>
	/// An event sent to the client together with its display meta.
	/// </summary>
	public interface IEventMetaHolder
	{
		EventMeta eventMeta { get; }
	}
}
