/// <summary>
/// An object taken from a spawn pool that knows how to put itself back.
/// </summary>
public interface ISpawnable
{
	void Despawn();
}
