/*
 * Draws league progress as a row of gauge segments with down, current and up markers. Create loads
 * the home or the match prefab and calls Init. Init scales the point values into x positions
 * between the first segment and the limit marker, places the markers and localized labels, and
 * colors the segments in a down, stay and up gradient. Original label positions are captured on
 * the first Init. The previous Options are kept so that grade icons and the remaining-match text
 * are rebuilt only when their values change.
 */
using UnityEngine;

public class WidgetMatchProgressBar : MonoBehaviour {

	public GameObject[] gaugeObjTbl;
	public GameObject gaugeObjLimit;
	public GameObject nowGredeIcon;
	public GameObject nextGredeIcon;

	public GameObject nowMinGrade;
	public GameObject nextMaxGrade;

	public GameObject nowPointObj;
	public UILabel nowPointLabel;
	public GameObject upGradePointObj;
	public UILabel upGradePointLabel;
	public GameObject downGradePointObj;
	public UILabel downGradePointLabel;

	public GameObject statStayTextObj;
	public GameObject statUpTextObj;
	public GameObject statDownTextObj;

	public GameObject remainMatchTopObj;
	public UILabel remainMatchLabel;

	/// <summary>
	/// Holds the most recently built current-grade icon; when MakeGradeIcon returns null the old
	/// icon stays.
	/// </summary>
	private WidgetGradeIcon beforeGradeIcon;

	/// <summary>
	/// Set to true at the end of the first Init, so the original text positions are captured only
	/// once.
	/// </summary>
	private bool isFirst = false;

	[SerializeField]
	private Options options;
	/// <summary>
	/// Holds the Options passed to the previous Init. On the first call this is whatever the
	/// serialized field held.
	/// </summary>
	private Options preOptions;
	/// <summary>
	/// Point values share one unit; Init converts them to bar x positions in proportion to
	/// maxPoint.
	/// </summary>
	[System.Serializable]
	public class Options {
		public int maxPoint;
		public int upPoint;
		public int downPoint;
		public float nowPoint;
		public int nowDivisionId;
		public int nextDivisionId;
		public int remainMatch;
		public bool isLastDivision;
		public bool useHome;
		public Torravan.SimpleButtonBase.buttonCallBack nowGradeIconCallbackFunc = null;
		public Torravan.SimpleButtonBase.buttonCallBack nextGradeIconCallbackFunc = null;
	}

	private Vector3 stayTextOrgPos;
	private Vector3 downTextOrgPos;
	private Vector3 upTextOrgPos;
	private Vector3 remainMatchOrgPos;

	private const float GAUGE_COL_DOWN_R = 1f;
	private const float GAUGE_COL_DOWN_G = 0.23529412f;
	private const float GAUGE_COL_DOWN_B = 0f;

	private const float GAUGE_COL_STAY_R = 1f;
	private const float GAUGE_COL_STAY_G = 1f;
	private const float GAUGE_COL_STAY_B = 0f;

	private const float GAUGE_COL_UP_R = 0f;
	private const float GAUGE_COL_UP_G = 0.7764706f;
	private const float GAUGE_COL_UP_B = 0f;

	/// <summary>
	/// Segment colors: red-orange for the down zone, yellow for stay and green for up, with lerps
	/// between them in SetColorStayAndUpGauge.
	/// </summary>
	private Color gaugeColDown = new Color( GAUGE_COL_DOWN_R,GAUGE_COL_DOWN_G, GAUGE_COL_DOWN_B );
	private Color gaugeColStay = new Color( GAUGE_COL_STAY_R, GAUGE_COL_STAY_G, GAUGE_COL_STAY_B );
	private Color gaugeColUp = new Color( GAUGE_COL_UP_R,GAUGE_COL_UP_G, GAUGE_COL_UP_B );

    public WidgetGradeIcon BeforeGradeIcon 
    {
        get 
        {
            return beforeGradeIcon;
        }
    }

	/// <summary>
	/// useHome chooses the prefab variant. The prefab root must carry this component, because it is
	/// fetched with GetComponent and initialised immediately.
	/// </summary>
	public static WidgetMatchProgressBar Create( GameObject parent, Options options ) {
		GameObject originalObject;
		if( options.useHome ) {
			originalObject = Torravan.BundleResource.Load<GameObject>(
				"Prefabs/SceneUI/SceneMatchTop/WidgetMatchProgressBarTop.prefab" );
		} else {
			originalObject = Torravan.BundleResource.Load<GameObject>(
				"Prefabs/SceneUI/SceneMatchTop/WidgetMatchProgressBar.prefab" );
		}
		GameObject widgetObject = NGUITools.AddChild( parent, originalObject );
		widgetObject.name = "WidgetMatchProgressBar";
		
		WidgetMatchProgressBar widget = widgetObject.GetComponent<WidgetMatchProgressBar>();
		widget.Init( options );
		return widget;
	}

	/// <summary>
	/// Re-runs Init, so the current options become preOptions and the change checks compare against
	/// them.
	/// </summary>
	public void UpdateWidget( Options options ) {
		Init( options );
	}

	private float calcBarLength() {
		//先頭から最終ポイントまでのバーの長さを求める
		float length = gaugeObjLimit.transform.localPosition.x - gaugeObjTbl[0].transform.localPosition.x;
		return length;
	}

	void Update() {
	}

	private void Init( Options _options ) {
		if(!isFirst) {
			stayTextOrgPos = statStayTextObj.transform.localPosition;
			upTextOrgPos = statUpTextObj.transform.localPosition;
			downTextOrgPos = statDownTextObj.transform.localPosition;
			remainMatchOrgPos = remainMatchTopObj.transform.localPosition;
		}
		// The old options must be saved before they are overwritten, because the icon and
		// remaining-match checks below compare against them.
		preOptions = options;
		options = _options;
		int maxP = options.maxPoint;
		int upP = options.upPoint;
		int downP = options.downPoint;
		float nowP = options.nowPoint;
		bool _isLastDivision = options.isLastDivision;
		float maxA = maxP;

		//入力値補正
		if( upP > maxP ) upP = maxP;
		if( downP < 0 ) downP = 0;

		
		//バーの長さ
		float barL =calcBarLength();
		//現在ポイントのバーの長さ
		float nowP_xPos = barL / maxA * nowP;
		//負けポイントのバーの長さ
		float downP_xPos = barL / maxA * downP;
		//勝ちポイントのバーの長さ
		float upP_xPos = barL / maxA * (upP - downP);

		float startX = gaugeObjTbl[0].transform.localPosition.x;
		// This stays 0 when there is no down zone, so stay and up coloring starts from the first
		// segment.
		int downIndex = 0;
		if(options.useHome) {
			nowGredeIcon.SetActive(false);
		}
		else if(preOptions == null || preOptions.nowDivisionId != options.nowDivisionId) {
			WidgetGradeIcon beforeIcon = MakeGradeIcon( nowGredeIcon, options.nowDivisionId, options.nowGradeIconCallbackFunc );
			if(beforeIcon != null) {
				this.beforeGradeIcon = beforeIcon;
			}
		}

		// With a down zone, the segments up to the down marker are painted red-orange. downIndex
		// becomes the first segment past the marker, or -1 if the marker lies beyond every
		// segment.
		if( downP <= 0 ) {
			downGradePointObj.SetActive( false );
			statDownTextObj.SetActive( false );
		} else {
			downGradePointObj.SetActive( true );
			downGradePointObj.transform.localPosition = new Vector3( startX + downP_xPos,
				downGradePointObj.transform.localPosition.y,
				downGradePointObj.transform.localPosition.z );
			downGradePointLabel.text = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Match.Quest.League.ProgressDownPoint", new string[] {downP.ToString()});
			statDownTextObj.SetActive( true );
			statDownTextObj.transform.localPosition = downTextOrgPos;
			downIndex = SetColorDownGauge( startX + downP_xPos );
		}

		//現在グレード表示をとりあえず隠す
		nowMinGrade.SetActive( false );

		//現在ポイント位置設定
		nowPointObj.transform.localPosition = new Vector3( startX + nowP_xPos,
			nowPointObj.transform.localPosition.y,
			nowPointObj.transform.localPosition.z );
		nowPointLabel.text = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Match.Quest.League.ProgressNowPoint", 
			new string[] { ((int)nowP).ToString() });

		//現在ステータス表示位置設定
		float stayTextPosX = startX + downP_xPos + (upP_xPos / 2);
		if( downTextOrgPos.x >= stayTextPosX ) {
			stayTextPosX = downTextOrgPos.x;
		}
		statStayTextObj.transform.localPosition = new Vector3( stayTextPosX, stayTextOrgPos.y, stayTextOrgPos.z );
	
		if( _isLastDivision ) {
			upGradePointObj.SetActive( false );
			statUpTextObj.SetActive( false );
			gaugeObjLimit.SetActive( false );
			// Passing a negative posX makes every segment from downIndex on take part in the
			// stay-to-up gradient, since there is no up marker.
			this.SetColorStayAndUpGauge(downIndex, -1);
			//最終リーグのときは次ランクはないので隠す
			if(options.useHome) {
				nextGredeIcon.SetActive( false );
				nextMaxGrade.SetActive( false );
			}
			else {
				nextGredeIcon.SetActive( true );

				//最終グレードなので、次グレードに現在グレード(今いるグレード)を表示する
				//-----start
				MakeGradeIcon( nextGredeIcon, options.nowDivisionId, options.nowGradeIconCallbackFunc );
				nextMaxGrade.SetActive( true );

				// This copies the max-grade caption and its localization key into the min-grade
				// label, so both show the same text.
				nowMinGrade.GetComponent<UILabel>().text = nextMaxGrade.GetComponent<UILabel>().text;
				nowMinGrade.GetComponent<UILocalize>().key = nextMaxGrade.GetComponent<UILocalize>().key;
				nowMinGrade.SetActive( true );
				//-----end
			}
		} else {
			//最終リーグではないので「次のランクがある」
			upGradePointObj.SetActive( true );
			upGradePointObj.transform.localPosition = 
				new Vector3( startX + downP_xPos + upP_xPos,
				    upGradePointObj.transform.localPosition.y,
				    upGradePointObj.transform.localPosition.z );
			upGradePointLabel.text = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Match.Quest.League.ProgressUpPoint", 
				new string[] { upP.ToString() });
			gaugeObjLimit.SetActive( true );

			statUpTextObj.SetActive( true );
			statUpTextObj.transform.localPosition = upTextOrgPos;
			// This is the up marker's x; SetColorStayAndUpGauge counts the segments strictly left
			// of it.
			float lastX = startX + downP_xPos + upP_xPos;
			SetColorStayAndUpGauge(downIndex, lastX);

			if(options.useHome) {
				nextGredeIcon.SetActive( false );
			}
			//次のランクのアイコンを表示
			else if(preOptions == null || preOptions.nextDivisionId != options.nextDivisionId) {
				nextGredeIcon.SetActive( true );
				MakeGradeIcon( nextGredeIcon, options.nextDivisionId, options.nextGradeIconCallbackFunc );
			}

			//次ランクの文字を隠す
			nextMaxGrade.SetActive( false );
		}

		if( options.useHome ) {
			remainMatchTopObj.SetActive(false);
		}
		else {
			remainMatchTopObj.transform.localPosition = remainMatchOrgPos;
			// The localized text is rebuilt only when the count changes, while the position is
			// reset on every call.
			if(preOptions == null || preOptions.remainMatch != options.remainMatch) {
				remainMatchLabel.text = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Match.Quest.League.RemainMatch",
					new string[] { options.remainMatch.ToString() });
			}
		}
		isFirst = true;
	}


	/// <summary>
	/// A divisionId of zero or below returns null and leaves existing icons in place. Otherwise,
	/// any WidgetGradeIcon under obj is destroyed and a new one is sized to obj's UIWidget depth,
	/// width and height, so obj must have a UIWidget. The tap callback, with the division ID as its
	/// parameter, is attached only when KadaiProxy returns a non-empty list for that division.
	/// </summary>
	private WidgetGradeIcon MakeGradeIcon( GameObject obj, int divisionId, Torravan.SimpleButtonBase.buttonCallBack callbackFunc ) {
		Torravan.DebugUtils.Assert( obj != null, "Object needs to exist to create grade icon" );
		if( divisionId <= 0 ) {
			return null;
		}

		WidgetGradeIcon[] gradeIcons = obj.GetComponentsInChildren<WidgetGradeIcon>();
		if( gradeIcons != null ) {
			for( int i = 0; i < gradeIcons.Length; ++i ) {
				UnityEngine.Object.Destroy( gradeIcons[i].gameObject );
			}
		}

		UIWidget panel = obj.GetComponent<UIWidget>();

		WidgetGradeIcon.Options options = new WidgetGradeIcon.Options();
		options.divisionId = divisionId;
		options.position = new Vector3( 0, 0, 0 );
		options.depth = panel.depth;
		options.width = panel.width;
		options.height = panel.height;

		var kadaiList = Torravan.SingletonMono<KadaiProxy>.instance.GetUnlockKadaiManager ( options.divisionId ) ;
		if ( kadaiList != null && kadaiList.Count > 0 ) {
			options.callbackFunc = callbackFunc;
			options.callbackParam = options.divisionId;
		}

		return WidgetGradeIcon.Create( obj, options );
	}

	//-----------------------
	//カラーを設定する
	//-----------------------
	private void SetWidgetColor( GameObject go, Color col ) {
		UIWidget w = go.GetComponent<UIWidget>();
		w.color = col;
	}

	//-----------------------
	//正マイナス分のカラーを設定
	//-----------------------
	private int SetColorDownGauge(float posX ) {
		for( int i = 0 ; i < gaugeObjTbl.Length; ++i ) {
			//指定指定サイズより小さければ正の範囲内
			if( gaugeObjTbl[i].transform.localPosition.x <= posX ) {
				SetWidgetColor( gaugeObjTbl[i], gaugeColDown );
			} else {
				//指定座標より大きくなったのでここまで
				return i;
			}
		}
		return -1;
	}
	
	/// <summary>
	/// Logs the rate sequence that the default branch of SetColorStayAndUpGauge would use for the
	/// given segment count.
	/// </summary>
	private void testRate( int gaugeNum ) {
		Debug.Log("---START");
		Debug.Log( "gaugeNum=" + gaugeNum );
		int center = gaugeNum / 2;
		if( (gaugeNum & 1) == 0 ) {
			center --;
		}
		Debug.Log( "center=" + center );
		
		float baseNum = center + 1;
		Debug.Log( "baseNum=" + baseNum );
		
		for( int i = 0 ; i < center; ++i ) {
			float rate = (float)(i + 1) / (float)baseNum;
			Debug.Log("i=" + i + " rate=" + rate);
		}
		
		float centerRate = 1f;
		Debug.Log("---CENTER=" + centerRate);
		
		int rev = gaugeNum - center;
		baseNum = rev ;
		Debug.Log( "baseNum=" + baseNum );
		
		for( int i = 1 ; i < rev; ++i ) {
			float rate = (float)(rev - i) / (float)baseNum;
			Debug.Log("i=" + i + " rate=" + rate + " rev=" + (rev-i) );
		}
		Debug.Log("---END");
	}


	//-----------------------
	//中立・正プラスのカラーを設定
	//-----------------------
	private void SetColorStayAndUpGauge( int startIndex, float posX ) {
		// Every segment already has the down colour.
		if( startIndex < 0 ) {
			return;
		}
		int gNum = 0;
		// A negative posX means there is no up marker, so all remaining segments are counted.
		// Otherwise the count is of segments left of posX, minus one. Example: segments every 30
		// from x 0, startIndex 2 and posX 240 count the segments at 60 through 210, which is 6,
		// giving gNum 5.
		if(posX < 0) {
			gNum = gaugeObjTbl.Length - startIndex;
		} 
		else {
			//グージのカウント数を調べる
			for( int getXCounter = startIndex ; getXCounter < gaugeObjTbl.Length; ++getXCounter ) {
				//指定指定サイズより小さければ正の範囲内
				if( gaugeObjTbl[getXCounter].transform.localPosition.x < posX ) {
					gNum++;
				} else {
					break;
				}
			}
			//調整して終端座標を入れているので、1ゲージ分この座標
			gNum--;
		}

		//最低1ゲージは確保するようにする
		if( gNum <= 0 ) {
			// A startIndex of -1 has already returned above, as every segment is red.
			return;
		}

		//中立座標を求める
		switch( gNum ) {
		// A single segment is plain yellow, while two segments get the midpoints of down-stay and
		// up-stay.
		case 1:
			SetWidgetColor( gaugeObjTbl[startIndex++], gaugeColStay );
			break;
		case 2:
			SetWidgetColor( gaugeObjTbl[startIndex++], Color.Lerp( gaugeColDown, gaugeColStay, 0.5f ) );
			SetWidgetColor( gaugeObjTbl[startIndex++], Color.Lerp( gaugeColUp, gaugeColStay, 0.5f ) );
			break;
		default:
			// This fills exactly gNum segments: center down-to-stay lerps, one stay, then rev - 1
			// up-to-stay lerps. Example: with gNum 5, center is 2 with rates 1/3 and 2/3, then
			// stay, then rev 3 with up rates 2/3 and 1/3. With gNum 4, center is 1 with rate 0.5,
			// then stay, then rates 2/3 and 1/3.
			int center = gNum / 2;
			if( (gNum & 1) == 0 ) {
				center --;
			}
			float baseNum = center + 1;

			for( int i = 0 ; i < center; ++i ) {
				float rate = (float)(i + 1) / (float)baseNum;
				SetWidgetColor( gaugeObjTbl[startIndex++], Color.Lerp( gaugeColDown, gaugeColStay, rate ) );
			}
			SetWidgetColor( gaugeObjTbl[startIndex++], gaugeColStay );

			int rev = gNum - center;
			baseNum = rev ;
			for( int i = 1 ; i < rev; ++i ) {
				float rate = (float)(rev - i) / (float)baseNum;
				SetWidgetColor( gaugeObjTbl[startIndex++], Color.Lerp( gaugeColUp, gaugeColStay, rate ) );
			}

			break;
		}
		

		//正プラス座標を求める
		for( int i = startIndex ; i < gaugeObjTbl.Length; ++i ) {
			SetWidgetColor( gaugeObjTbl[startIndex++], gaugeColUp );
		}
	}
}
