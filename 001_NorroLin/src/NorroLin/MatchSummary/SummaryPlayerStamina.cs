using UnityEngine;

namespace NorroLin.MatchSummary
{
	/// <summary>
	/// The stamina bar of a player: its length and its colour. The bar texture runs from full
	/// (left) to empty (right) over one texture width, so the bar shows the slice of it that
	/// starts at the u offset of the rate.
	/// </summary>
	public static class SummaryPlayerStamina
	{
		/// <summary>
		/// Share of the texture width the colour slides across, from full to empty stamina.
		/// </summary>
		private const float OffsetRange = 0.5f;

		/// <summary>
		/// Stamina percentage as a rate of a full bar, 0 to 1.
		/// </summary>
		public static float CalcStaminaRate(int percentage)
		{
			return Mathf.Clamp01(percentage / 100f);
		}

		/// <summary>
		/// Texture offset that colours the bar for the rate; e.g. a rate of 1 gives 0 and a rate
		/// of 0.4 gives 0.3.
		/// </summary>
		public static Vector2 CalcMaterialOffset(float staminaRate)
		{
			return new Vector2((1f - Mathf.Clamp01(staminaRate)) * OffsetRange, 0f);
		}
	}
}
