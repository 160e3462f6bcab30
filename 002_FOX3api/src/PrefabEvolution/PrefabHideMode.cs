/*
 * Two states, Open (0, which is the default) and Closed (1).
 */
namespace PrefabEvolution
{
	public enum PrefabHideMode
	{
		Open,
		Closed,
	}
}
