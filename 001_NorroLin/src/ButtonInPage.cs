/*
 * Cross-fades a looping sequence of page images, and optional texts, on stacked main and fade
 * UITexture and UILabel pairs, advancing on request or on a timer and keeping a ButtonInPager
 * indicator in step. Init finds the children named in Param, shows the start entry on the main
 * pair, hides the fade pair and picks Wait or None mode. ChangeNext and ChangePrev work only in
 * Wait and move nowIndex with wraparound. ChangeExec then loads the new entry into the fade pair
 * and enters Change. Update fades the pairs across and, at full opacity, copies the fade contents
 * into the main pair and returns to Wait.
 */
using UnityEngine;
using Torravan;
using FOX3api;

/// <summary>
/// ページめくり連続画像演出.
/// </summary>
public class ButtonInPage : MonoBehaviour
{
	/// <summary>
	/// 初期化用パラメーター.
	/// </summary>
	public class Param
	{
		/// <summary>
		/// アセットバンドル名.
		/// </summary>
		public string assetBundleName;

		/// <summary>
		/// 画像名リスト.
		/// </summary>
		public string[] textureNameTbl;

		/// <summary>
		/// 文章リスト.
		/// </summary>
		public string[] labelTextTbl;

		/// <summary>
		/// 開始インデックス.
		/// </summary>
		public int startIndex;

		/// <summary>
		/// オートチェンジ.
		/// </summary>
		public bool autoChange;

		/// <summary>
		/// 切り替え時間(autoChange = true時に使用).
		/// </summary>
		public float intervalSec;

		/// <summary>
		/// メインのオーナーのテクスチャ名.
		/// この名前のオブジェクトは<see cref="mainTexture"/>に登録されます.
		/// </summary>
		public string mainTextureName;

		/// <summary>
		/// メインのオーナーのテキスト名.
		/// この名前のオブジェクトは<see cref="mainLabel"/>に登録されます.
		/// </summary>
		public string mainLabelName;

		/// <summary>
		/// サブのオーナーのテクスチャ名.
		/// この名前のオブジェクトは<see cref="fadeTexture"/>に登録されます.
		/// </summary>
		public string fadeTextureName;

		/// <summary>
		/// サブのオーナーのテキスト名.
		/// この名前のオブジェクトは<see cref="fadeLabel"/>に登録されます.
		/// </summary>
		public string fadeLabelName;

		/// <summary>
		/// ページ更新オーナー名.
		/// この名前のオブジェクトにはこのコンポーネント<see cref="ButtonInPager"/>が登録されます.
		/// </summary>
		public string pagerName;

		/// <summary>
		/// ページ更新オーナーの初期化パラメーター.
		/// </summary>
		public ButtonInPager.Param pagerParam;
	};

	// 進行モード.
	private enum Mode
	{
		None,
		Wait,
		Change,
	};

	/// <summary>
	/// fadeRate rises by 3 per second of clamped time, so a cross-fade lasts about a third of a
	/// second: at 60 fps each frame adds 0.05 and the fade ends after 20 frames.
	/// </summary>
	const float fadeSpeed = 3.0f;

	/// <summary>
	/// Caps the frame time used by both the fade and the auto-change timer, so one long frame can't
	/// skip the fade; at 10 fps a 0.1 s frame counts as 0.033 s, and the fade takes 10 frames,
	/// about a full second.
	/// </summary>
	private const float FADE_DELTA_TIME_LIMIT = 1 / 30.0f;
	public UITexture mainTexture;
	public UITexture fadeTexture;
	public UILabel mainLabel;
	public UILabel fadeLabel;

	private float	fadeRate;
	private float	changeTimer;
	private ButtonInPager pager;
	private Param param;

	/// <summary>
	/// Shared index into both textureNameTbl and labelTextTbl, and also the page passed to the
	/// pager.
	/// </summary>
	public int nowIndex;
	/// <summary>
	/// Defaults to None, so Update does nothing until Init has run.
	/// </summary>
	private Mode mode;

	/// <summary>
	/// 作成.
	/// </summary>
	/// <returns>作成されたコンポーネント.</returns>
	/// <param name="go">タッチ判定をするオブジェクト.</param>
	/// <param name="_param">初期化用パラメーター.</param>
	public static ButtonInPage Create( GameObject go, Param _param )
	{
		ButtonInPage button = go.AddComponent<ButtonInPage>();
		button.Init( _param );
		return button;
	}
	

	/** 次に進める. */
	string ChangeNextTextureName()
	{
		// Steps forward and wraps to 0 past the last entry, unloading unused assets only on that
		// wrap; with 3 names, index 2 becomes 3 and wraps to 0.
		nowIndex++;

		if( nowIndex >= param.textureNameTbl.Length ){
			Resources.UnloadUnusedAssets();
			nowIndex = 0;
		}
		return GetTextureName();
	}


	string GetTextureName()
	{
		// Returns null for a missing table or an index outside it, for example a startIndex past
		// the end, and callers then skip the texture load.
		if ( param.textureNameTbl == null ) {
			return null;
		}

		if ( nowIndex >= param.textureNameTbl.Length ) {
			return null;
		}

		if ( nowIndex < 0 ) {
			return null;
		}

		return param.textureNameTbl[ nowIndex ];
	}


	string GetLabelText()
	{
		if ( param.labelTextTbl == null ) {
			return null;
		}

		// Bounds are checked against the label table, which can be shorter than the image list;
		// past its end the fade label stays empty, so the main label ends blank after the fade.
		if ( nowIndex >= param.labelTextTbl.Length ) {
			return null;
		}

		if ( nowIndex < 0 ) {
			return null;
		}

		return param.labelTextTbl[ nowIndex ];
	}


	string ChangePrevTextureName()
	{
		// Steps back and wraps to the last entry below 0, again unloading unused assets on the
		// wrap; with 3 names, index 0 becomes 2.
		nowIndex--;

		if( nowIndex < 0 ){
			Resources.UnloadUnusedAssets();
			nowIndex = param.textureNameTbl.Length - 1;
		}
		return GetTextureName();
	}


	/// <summary>
	/// 初期化します.
	/// </summary>
	public void Init( Param _param )
	{
		param = _param;

		// 開始インデックスを指定.
		nowIndex = param.startIndex;

		// ページ画像.
		Texture tex = null;
		Transform tm = null;

		// インデックスの画像.
		string name = GetTextureName();

		// The start image always comes from ImagePool, while ChangeExec uses ImagePool only for
		// HTTP URLs.
		if ( string.IsNullOrEmpty( name ) == false ) {
			tex = ImagePool.instance.GetTexture( name );
		}

		// Both texture names must be given, otherwise neither child is looked up and the
		// inspector-assigned fields stay as they are.
		if ( string.IsNullOrEmpty( param.mainTextureName ) == false
			&& string.IsNullOrEmpty( param.fadeTextureName ) == false
			){
			tm = transform.FindChild( param.mainTextureName );
			if ( tm != null ) {
				mainTexture = tm.gameObject.GetComponent<UITexture>();
				if ( tex != null && mainTexture != null ) {
					mainTexture.mainTexture = tex;
					mainTexture.alpha		= 1.0f;
				}
			}

			tm = transform.FindChild( param.fadeTextureName );
			if ( tm != null ) {
				fadeTexture			= tm.gameObject.GetComponent<UITexture>();

				if ( fadeTexture != null ) {
					fadeTexture.alpha	= 0f;
				}
			}
		}

		// ラベルのセットアップ.
		if ( string.IsNullOrEmpty( param.mainLabelName ) == false
			&& string.IsNullOrEmpty( param.fadeLabelName ) == false
			){
			tm = transform.FindChild( param.mainLabelName );
			if ( tm != null ) {
				mainLabel = tm.gameObject.GetComponent<UILabel>();
				if ( mainLabel != null ) {
					mainLabel.text	= GetLabelText();
					mainLabel.alpha	= 1.0f;
				}
			}

			tm = transform.FindChild( param.fadeLabelName );
			if ( tm != null ) {
				fadeLabel = tm.gameObject.GetComponent<UILabel>();
				if ( fadeLabel != null ) {
					fadeLabel.text	= string.Empty;
					fadeLabel.alpha	= 0f;
				}
			}
		}

		// ページ状態表示.
		if ( string.IsNullOrEmpty( param.pagerName ) == false
			&& param.pagerParam != null
			){
			tm = transform.FindChild( param.pagerName );
			if ( tm != null ) {
				// The pager shows pagerParam.startPage until the first change calls SetPage with
				// nowIndex, so a different startIndex isn't reflected before then.
				pager = ButtonInPager.Create( tm.gameObject, param.pagerParam );
			}
		}

		// 切り替え可能なのか判定する.
		bool isAnimation = false;
		// Image cross-fades need both textures and at least two names, and label changes need both
		// labels and at least two texts. Either case enables Wait, but ChangeNext and ChangePrev
		// still return when textureNameTbl is null or empty, so labels alone never advance.
		if (	mainTexture != null
			&& fadeTexture != null
			&& param.textureNameTbl != null
			&& param.textureNameTbl.Length > 1
			){
			isAnimation = true;
		}

		bool isLabelChange = false;
		if ( mainLabel != null 
			&& fadeLabel != null
			 && param.labelTextTbl != null
			 && param.labelTextTbl.Length > 1
			) {
			isLabelChange = true;
		}


		// モードセット.
		if ( isAnimation || isLabelChange ) {
			mode	= Mode.Wait;
		} else {
			mode	= Mode.None;
		}
	}


	private void ChangeExec( string assetName )
	{
		if (	fadeTexture != null
			&&	mainTexture != null
			&&	string.IsNullOrEmpty( assetName ) == false
			) {

			// Names that are HTTP URLs go through ImagePool and others are loaded from the asset
			// bundle; the fade texture starts invisible and Update reveals it.
			if ( GachaProxy.IsHttpUrl( assetName ) ) {
				fadeTexture.mainTexture = ImagePool.instance.GetTexture( assetName );
			} else {
				fadeTexture.mainTexture = BundleResource.Load<Texture>( assetName );
			}
			fadeTexture.alpha = 0f;
		}


		// 文章更新.
		if ( fadeLabel != null && mainLabel != null ) {

			string labelText = GetLabelText();

			if ( labelText != null ) {
				fadeLabel.text	= labelText;
				fadeLabel.alpha	= 0f;
			}
		}


		// ページ切り替え.
		if ( pager != null ) {
			// SetPage ignores a page at or past the pager's icon count.
			pager.SetPage( nowIndex );
		}

		// フェードレート.
		fadeRate	= 0f;
		// Change mode makes ChangeNext and ChangePrev return until Update finishes the fade.
		mode		= Mode.Change;
	}

	/// <summary>
	/// 次に進めます.
	/// </summary>
	public void ChangeNext()
	{
		// モードが変更できる状態なのか.
		if( mode != Mode.Wait ){
			// Calls made during a fade or in None mode are dropped, not queued.
			return;
		}

		// 画像が存在するのかチェック.
		if( param.textureNameTbl == null || param.textureNameTbl.Length <= 0 ){
			return;
		}

		// 変更して良いのでファイルチェックをする.
		ChangeExec( ChangeNextTextureName() );
	}

	/// <summary>
	/// 戻ります.
	/// </summary>
	public void ChangePrev()
	{
		// モードが変更できる状態なのか.
		if( mode != Mode.Wait ){
			return;
		}

		// 画像が存在するのかチェック.
		if( param.textureNameTbl == null || param.textureNameTbl.Length <= 0 ){
			return;
		}

		// 変更して良いのでファイルチェックをする.
		ChangeExec( ChangePrevTextureName() );
	}

	/// <summary>
	/// 更新します.
	/// </summary>
	void Update()
	{
		float addTime = Time.deltaTime;
		if ( addTime > FADE_DELTA_TIME_LIMIT ) {
			addTime = FADE_DELTA_TIME_LIMIT;
		}

		switch( mode ){
		case Mode.None:		// 処理なし.
			break;

		case Mode.Wait:		// 次にページを切り替えるまで待ち時間.
			if ( param.autoChange ) {
				changeTimer	+= addTime;

				// The timer counts clamped time and is reset only when a fade ends, so the
				// interval runs from the end of one fade to the next change; if ChangeNext returns
				// early, the timer stays over the limit and the change is tried again every frame.
				if( changeTimer >= param.intervalSec ){
					ChangeNext();
				}
			}
			break;

		case Mode.Change:	// フェードによるページを切り替え中.
			fadeRate += addTime * fadeSpeed;

			if( fadeRate >= 1.0f ){
				fadeRate	= 0f;

				// 切り替わり時の状態.
				if ( mainTexture != null && fadeTexture != null ) {
					// Hands the new image to the main texture and clears the fade one, so the next
					// fade again starts from a fully visible main pair.
					mainTexture.mainTexture	= fadeTexture.mainTexture;
					fadeTexture.mainTexture	= null;
					mainTexture.alpha		= 1f;
					fadeTexture.alpha		= 0f;
				}

				if ( mainLabel != null && fadeLabel != null ) {
					mainLabel.text	= fadeLabel.text;
					fadeLabel.text	= string.Empty;
					mainLabel.alpha	= 1f;
					fadeLabel.alpha	= 0f;
				}
				changeTimer	= 0f;
				mode			= Mode.Wait;
			} else {
				// 徐々に変化させる.
				if ( mainTexture != null && fadeTexture != null ) {
					// The alphas stay complementary: at fadeRate 0.4 the fade pair is at 0.4 and
					// the main pair at 0.6.
					fadeTexture.alpha	= Mathf.Clamp01( fadeRate );
					mainTexture.alpha	= Mathf.Clamp01(1f - fadeRate );
				}

				if ( mainLabel != null && fadeLabel != null ) {
					fadeLabel.alpha		= Mathf.Clamp01( fadeRate );
					mainLabel.alpha		= Mathf.Clamp01(1f - fadeRate );
				}
			}
			break;
		}
	}
}
