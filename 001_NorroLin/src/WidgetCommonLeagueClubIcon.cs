/*
 * Shows a league or club emblem in the child Image texture. Init asks the texture loader for the
 * league emblem when leagueId is not -1, otherwise for the club emblem when clubId is not -1, and
 * sizes the texture inside the load callback.
 */
using Torravan;
using UnityEngine;


/// <summary>
/// リーグ・クラブのアイコン
/// </summary>
public class WidgetCommonLeagueClubIcon : MonoBehaviour {

	/// <summary>
	///  パラメータ
	/// </summary>
	public struct Options {

		/// <summary>
		/// リーグID
		/// </summary>
		public int leagueId;

		/// <summary>
		/// クラブID
		/// </summary>
		public int clubId;

		/// <summary>
		/// 使用テクスチャID
		/// </summary>
		public int emblemType;

        /// <summary>
        /// The defaults of -1 mark an ID as unused, but new Options() with no arguments, or
        /// default(Options), skips this constructor and leaves both IDs at 0.
        /// </summary>
        public Options(int leagueId = -1, int clubId = -1, int emblemType = 0)
        {
            this.leagueId = leagueId;
            this.clubId = clubId;
            this.emblemType = emblemType;
        }
	}

	/// <summary>
	/// インスタンスを作成する
	/// </summary>
	public static WidgetCommonLeagueClubIcon Create(GameObject parent, WidgetCommonLeagueClubIcon.Options options) {
		GameObject prefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/Common/WidgetCommonLeagueClubIcon.prefab");
		GameObject go = NGUITools.AddChild(parent, prefab);
		go.name = "WidgetCommonLeagueClubIcon";

		WidgetCommonLeagueClubIcon widget = go.AddComponent<WidgetCommonLeagueClubIcon>();
		widget.Init(options);
		return widget;
	}


	/// <summary>
	/// 初期化する
	/// </summary>
	public void Init(WidgetCommonLeagueClubIcon.Options options) {
		var texture = this.transform.FindChild("Image").GetComponent<UITexture>();

		// League wins if both IDs are set. League emblems are sized 73x73 and club emblems 67x67.
		// With both IDs at -1, the texture is left as it is.
		if (options.leagueId != -1) {
			SingletonMono<PlayerItemTextureLoader>.instance.LoadPlayerLeagueTexture(options.leagueId, options.emblemType,
				delegate (Texture2D texture2d) {
				texture.mainTexture = texture2d;
				texture.width = 73;
				texture.height = 73;
			});
		} else if (options.clubId != -1) {
			SingletonMono<PlayerItemTextureLoader>.instance.LoadBigPlayerClubTexture(options.clubId, options.emblemType,
				delegate (Texture2D texture2d) {
				texture.mainTexture = texture2d;
				texture.width = 67;
				texture.height = 67;
			});
		}
	}
}
