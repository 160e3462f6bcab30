/*
 * Picks and caches one font for each of three slots (UI dynamic, animation western, animation
 * local) based on the current localization language. Each GetFontNPath maps the language to a
 * Japanese or a western path, and GetNowFontN loads that path through the bundle loader once and
 * then keeps returning the cached font. After the language changes, callers must call
 * SetReloadFontFlag so that the next GetNowFont call resolves the path again and reloads. All
 * state is static, so every label in the app shares these cached fonts.
 */
using UnityEngine;

namespace Menu {
    public static class FontSelect {

        public enum FontType {
            UIDynamic,
            AnimWestern,
            AnimLocal,
        }

		public static string Font1PathJP = "Font/TT_RodinNTLG-B";
		public static string Font2PathJP = "Font/FOT-AlidoBold";
		public static string Font3PathJP = "Font/Animation/TT_UDKakugo_Large-B";

		public static string Font1PathUS = "Font/FOT-AlidoBold";
		public static string Font2PathUS = "Font/FOT-AlidoBold";
		public static string Font3PathUS = "Font/FOT-AlidoBold";

		public static bool bReloadFont1 = false;
		public static bool bReloadFont2 = false;
		public static bool bReloadFont3 = false;

		/// <summary>
		/// The path each slot's cached font was loaded from; an empty or null path is what makes
		/// GetNowFontN resolve and load again.
		/// </summary>
		public static string NowFont1Path = null;
		public static string NowFont2Path = null;
		public static string NowFont3Path = null;
		public static Font NowFont1 = null;
		public static Font NowFont2 = null;
		public static Font NowFont3 = null;

		/// <summary>
		/// Clears each path together with setting its flag, so the next GetNowFontN call goes down
		/// the load branch instead of returning a stale font.
		/// </summary>
		public static void SetReloadFontFlag() {
			bReloadFont1 = true;
			NowFont1Path = null;
			bReloadFont2 = true;
			NowFont2Path = null;
			bReloadFont3 = true;
			NowFont3Path = null;
		}


		/// <summary>
		/// Falls back to English while the localization singleton does not exist yet, so early font
		/// requests get the western paths.
		/// </summary>
		public static FoxLocalization.Language GetLanguage() {
			if ( Torravan.SingletonMono<LocalizationProxy>.instance == null ) {
				return FoxLocalization.Language.eng;
			}
			return Torravan.SingletonMono<LocalizationProxy>.instance.CurrentLanguage;
		}

		/// <summary>
		/// Only jpn selects the Japanese path; eng, deu, fra, spa and any other language get the
		/// western path. For example, fra returns Font1PathUS.
		/// </summary>
		public static string GetFont1Path() {
			switch (GetLanguage()) {
			case FoxLocalization.Language.eng:
			case FoxLocalization.Language.deu:
			case FoxLocalization.Language.fra:
			case FoxLocalization.Language.spa:
				return Font1PathUS;
			case FoxLocalization.Language.jpn:
				return Font1PathJP;
			}
			return Font1PathUS;
		}

		public static string GetFont2Path() {
			switch (GetLanguage()) {
			case FoxLocalization.Language.eng:
			case FoxLocalization.Language.deu:
			case FoxLocalization.Language.fra:
			case FoxLocalization.Language.spa:
				return Font2PathUS;
			case FoxLocalization.Language.jpn:
				return Font2PathJP;
			}
			return Font2PathUS;
		}

		public static string GetFont3Path() {
			switch (GetLanguage()) {
			case FoxLocalization.Language.eng:
			case FoxLocalization.Language.deu:
			case FoxLocalization.Language.fra:
			case FoxLocalization.Language.spa:
				return Font3PathUS;
			case FoxLocalization.Language.jpn:
				return Font3PathJP;
			}
			return Font3PathUS;
		}

		/// <summary>
		/// Any value outside the three enum members returns null.
		/// </summary>
		public static Font GetNowFont(FontType fontType) {
			switch (fontType) {
			case FontType.UIDynamic:
				return GetNowFont1();
			case FontType.AnimWestern:
				return GetNowFont2();
			case FontType.AnimLocal:
				return GetNowFont3();
			}
			return null;
		}

		/// <summary>
		/// With a cached font and no reload pending, the cache wins. Otherwise a load happens only
		/// when the path is empty, which is the initial state and the state after
		/// SetReloadFontFlag. If the path is already set, the current NowFont1 is returned as it
		/// is, even if it is null. Example: after a switch from eng to jpn plus SetReloadFontFlag,
		/// this loads Font1PathJP.
		/// </summary>
		public static Font GetNowFont1() {
			if (NowFont1 != null && bReloadFont1 == false) {
				return NowFont1;
			}
			if (string.IsNullOrEmpty( NowFont1Path )) {
				NowFont1Path = GetFont1Path();
				if (string.IsNullOrEmpty( NowFont1Path )) {
					return null;
				}
				NowFont1 = Torravan.BundleResource.Load<Font>(NowFont1Path);
				bReloadFont1 = false;
			}
			return NowFont1;
		}

		public static Font GetNowFont2() {
			if (NowFont2 != null && bReloadFont2 == false) {
				return NowFont2;
			}
			if (string.IsNullOrEmpty( NowFont2Path )) {
				NowFont2Path = GetFont2Path();
				if (string.IsNullOrEmpty( NowFont2Path )) {
					return null;
				}
				NowFont2 = Torravan.BundleResource.Load<Font>(NowFont2Path);
				bReloadFont2 = false;
			}
			return NowFont2;
		}

		public static Font GetNowFont3() {
			if (NowFont3 != null && bReloadFont3 == false) {
				return NowFont3;
			}
			if (string.IsNullOrEmpty( NowFont3Path )) {
				NowFont3Path = GetFont3Path();
				if (string.IsNullOrEmpty( NowFont3Path )) {
					return null;
				}
				NowFont3 = Torravan.BundleResource.Load<Font>(NowFont3Path);
				bReloadFont3 = false;
			}
			return NowFont3;
		}
    }
}
