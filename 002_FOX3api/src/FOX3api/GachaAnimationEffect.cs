using UnityEngine;


namespace FOX3api
{
	/// <summary>
	/// API2 gacha animation effect.
	/// 
	/// <para>Represents the Animation effects when the player performs a gacha.</para>
	/// </summary>
	public class GachaAnimationEffect
	{
		/// <summary>
		/// Data that drives the draw animation.
		/// </summary>
		public GachaAnimationEffect () { }

		/// <summary>
		/// Color of the effect of munitions light blue effects and rainbow.
		/// </summary>
		public string billboardColor { get; set; }
		/// <summary>
		/// Effect of light blue which represents.
		/// </summary>
		public string lastBallColor  { get; set; }
		/// <summary>
		/// Team of the drawn player.
		/// </summary>
		public int matchedTeamId { get; set; }
		/// <summary>
		/// Drawn player.
		/// </summary>
		public int playerId { get; set; }
		/// <summary>
		/// The number of balls that will shine.
		/// </summary>
		public int shinyBallCount { get; set; }
		/// <summary>
		/// Stat boost shown in the animation.
		/// </summary>
		public PlayerStats statsBoost { get; set; }
	}
}
