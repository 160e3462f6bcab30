using UnityEngine;

namespace NorroLin
{
	/// <summary>
	/// Collision body of a scene player: puts the player's rigidbody on the player layer, which
	/// collides with the ball and the other players, and keeps whose player it is.
	/// </summary>
	public class JuegoPlayerColllision : MonoBehaviour
	{
		/// <summary>
		/// Layer of the scene players (the ball is on 17).
		/// </summary>
		public const int PlayerLayer = 10;

		public MatchDef.Side side { get; private set; }
		public string playerName { get; private set; }

		public static JuegoPlayerColllision Init(GameObject go, MatchDef.Side side, string playerName)
		{
			JuegoPlayerColllision component = Torravan.GameObjectHelper.TryAddComponent<JuegoPlayerColllision>(go);
			component.side = side;
			component.playerName = playerName;
			go.layer = PlayerLayer;
			return component;
		}
	}
}
