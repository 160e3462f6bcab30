using UnityEngine;
using Torravan;
using System.Collections.Generic;

/// <summary>
/// ページ状態のアイコン.
/// </summary>
public class ButtonInPager : MonoBehaviour
{
	/// <summary>
	/// 初期化パラメーター.
	/// </summary>
	public class Param
	{
		/// <summary>
		/// ページのアイコン名リスト.
		/// </summary>
		public string[] iconNameTbl;

		/// <summary>
		/// 初期化時の開始ページ
		/// </summary>
		public int startPage;

		/// <summary>
		/// プールに登録したページ数より少ないアイコンを有効・無効にする数.
		/// 使用しない場合0を指定.
		/// </summary>
		public int num;

		/// <summary>
		/// 現在ページでないアイコンのスプライト名.
		/// </summary>
		public string defaultSpriteName;

		/// <summary>
		/// 現在ページのアイコンのスプライト名.
		/// </summary>
		public string selectSpriteName;
	};

	/// <summary>
	/// アイコンスプライトリスト.
	/// </summary>
	List<UISprite> pageIconSprList;
	
	/// <summary>
	/// 初期化時のパラメーター.
	/// </summary>
	Param param;

	/// <summary>
	/// 現在のページ.
	/// </summary>
	public int nowPage;

	/// <summary>
	/// 作成.
	/// </summary>
	/// <returns>作成されたコンポーネント.</returns>
	/// <param name="go">タッチ判定をするオブジェクト.</param>
	/// <param name="_param">初期化用パラメーター.</param>
	public static ButtonInPager Create( GameObject go, Param _param )
	{
		ButtonInPager b = go.AddComponent<ButtonInPager>();
		b.Init( _param );
		return b;
	}

	/// <summary>
	/// 初期化します.
	/// </summary>
	public void Init( Param _param )
	{
		// Keeps a reference to the caller's Param and rewrites num in it when num is not positive.
		param = _param;

		// ループ終了数を修正.
		if ( param.num <= 0 ) {
			// num 0 or less means every icon stays visible: it becomes the table length.
			param.num = param.iconNameTbl.Length;
		}


		// アイコンを探す.
		pageIconSprList			= new List<UISprite>();

		Transform tm			= transform;
		int sprCount			= 0;
		// Only found children with a UISprite count toward num; for example with num = 3, icons
		// after the third sprite are deactivated but still added to the list.
		for ( int i = 0; i < param.iconNameTbl.Length; i++ ) {
			Transform childTm = tm.FindChild( param.iconNameTbl[i] );

			if ( childTm != null ) {
				// 非有効にする数までは表示する.
				if ( sprCount >= param.num ) {
					childTm.gameObject.SetActive( false );
				} else {
					childTm.gameObject.SetActive( true );
				}

				UISprite spr = childTm.gameObject.GetComponent<UISprite>();
				if ( spr != null ) {
					pageIconSprList.Add( spr );
					++sprCount;
				}
			}
		}

		SetPage( param.startPage );
	}

	/// <summary>
	/// ページ更新.
	/// </summary>
	/// <param name="page">指定するページ.</param>
	public void SetPage( int page )
	{
		// Pages at or past the sprite count are ignored; negative pages are not checked.
		if ( pageIconSprList == null ) {
			return;
		}

		if ( page >= pageIconSprList.Count ) {
			return;
		}
		

		// The first call after Init has nowPage = 0 and only highlights the target page;
		// afterwards the old icon is reset to the default sprite before the new one is
		// highlighted.
		if ( nowPage == page ) {
			pageIconSprList[nowPage].spriteName		= param.selectSpriteName;
		} else {
			pageIconSprList[nowPage].spriteName		= param.defaultSpriteName;
			nowPage									= page;
			pageIconSprList[nowPage].spriteName		= param.selectSpriteName;
		}
	}
}
