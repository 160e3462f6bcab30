/*
 * Exposes player options stored in PlayerPrefs, and each property reads or writes its key
 * directly. Missing keys default to MID quality, full volume and notifications allowed.
 */
using UnityEngine;

namespace Torravan {
	// ゲームオプション設定管理
	public static class GameOptions {
		public static GraphicsQualityOptions GraphicsQuality { get { return (GraphicsQualityOptions)PlayerPrefs.GetInt( "graphics_quality", 1 ); } set { PlayerPrefs.SetInt( "graphics_quality", (int)value ); } }
		public static float BGMVolume { get { return PlayerPrefs.GetFloat( "sound_bgm_volume", 1f ); } set { PlayerPrefs.SetFloat( "sound_bgm_volume", value ); } }
		public static float SEVolume { get { return PlayerPrefs.GetFloat( "sound_se_volume", 1f ); } set { PlayerPrefs.SetFloat( "sound_se_volume", value ); } }
		/// <summary>
		/// Any stored value other than 0 reads as true.
		/// </summary>
		public static bool AllowPushNotifications { get { return PlayerPrefs.GetInt( "allow_pns", 1 ) == 0 ? false : true; } set { PlayerPrefs.SetInt( "allow_pns", value ? 1 : 0 ); } }

		// グラフィック品質設定
		public enum GraphicsQualityOptions
		{
			LOW,
			MID,
			HIGH,
		}

		/// <summary>
		/// Returns true for MID and HIGH and false only for LOW.
		/// </summary>
		public static bool UsePostEffect() {
			var gq = GraphicsQuality;
			return 1 <= ( int )gq;
		}
	}
}
