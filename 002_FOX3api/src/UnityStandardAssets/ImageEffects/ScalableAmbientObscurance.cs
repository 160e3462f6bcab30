/*
 * Four image-effect option enums, each of which defaults to its first member.
 */
namespace UnityStandardAssets.ImageEffects
{
	public enum BloomScreenBlendMode
	{
		Screen,
		Add,
	}

	public enum HDRBloomMode
	{
		Auto,
		On,
		Off,
	}

	public enum LensflareStyle34
	{
		Ghosting,
		Anamorphic,
		Combined,
	}

	public enum TweakMode34
	{
		Basic,
		Complex,
	}
}
