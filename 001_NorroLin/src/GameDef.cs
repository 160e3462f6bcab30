/// <summary>
/// ゲームの定義気
/// </summary>
public class GameDef
{
	/// <summary>
	/// The layer.
	/// </summary>
	public enum Layer
	{
		/// <summary>
		/// These values must match the layer numbers set in the Unity project.
		/// </summary>
		NGUI 				= 8,
		PlayerCollider		= 10,
		EnemyCollider		= 11,
		EffectCollision		= 14,
		MapCollision		= 15,
		PlayerGroundFrame	= 16,
		EnemyGroundFrame	= 17,
	}
	
	public enum Side
	{
		Player,
		Enemy,
		/// <summary>
		/// Max is the count of sides, not a side itself.
		/// </summary>
		Max,
	}
}
