/*
 * Drives one selectable training plate: Setup fills its title, bundle-loaded background, up to
 * three parameter rows, level, accident mask and special icon slots, with a different layout for
 * rest-type options. Parameter rows can change at once or through an animation: SetParamText
 * stores pending values in the row's Param and plays the open animation, and UpdateParamTbl copies
 * them to the labels once the animation signals the change point. Horizontal movement is a state
 * machine in Update: an optional delay counts down, then moveRate runs from 0 to 1 over MOVE_SEC
 * while the x position is eased with easeOutExpo. Pending rows are only applied while no slide is
 * running; callers poll IsSlideEnd or call ForceSlideEnd.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChallengeTrainingSelectPlateWidget : MonoBehaviour
{
	/// <summary>
	/// One parameter row; the hidden fields hold values waiting for the row's animation while mode
	/// is Wait.
	/// </summary>
	[System.Serializable]
	public class Param
	{
		public  GameObject					obj;
		public  UILabel						titleLabel;
		public  UILabel						valueLabel;
		public  UIAnimChallengeTrainingParam animCtrlTrainingParam;
		
		[HideInInspector]
		public  ParamMode					mode;
		[HideInInspector]
		public  string						titleText;
		[HideInInspector]
		public  string						valueText;
		[HideInInspector]
		public  Color						valueCol;
	}

	public class InitParam
	{
		public FOX3api.TrainingOption								trainingOption;
		public FOX3api.ConfigTrainingSettings						trainingSettings;
		public List<FOX3api.ClientViewChallengeSpecialBoost>		challengeSpecialStatuses;
		public bool													bAccident;
		public int													recoveryCount;
		public int													level;
		public List<int>											specialTbl;
		public bool													slideIn;
		public float												delaySlideIn;
	}

	/// <summary>
	/// Plate movement state; None means idle, which is also when parameter rows update.
	/// </summary>
	private enum Mode
	{
		None,
		DelaySlideOut,
		SlideOut,
		DelaySlideIn,
		SlideIn,
	}

	/// <summary>
	/// Init means the row's labels have not been cleared yet, Nop means idle, Wait means new values
	/// are pending.
	/// </summary>
	public enum ParamMode
	{
		Init,
		Nop,
		Wait,
	}

	private const string imageBasePath = "Init/SingleFiles/ChallengeMainPanel/600x140/";
	/// <summary>
	/// Caps each frame's step so a slow frame slows the slide instead of jumping: at 10 fps
	/// deltaTime 0.1 is cut to about 0.0333.
	/// </summary>
	public  const float  LIMIT_DELTA = 1.0f / 30.0f;
	public  const float  MOVE_SEC    = 0.25f;
	/// <summary>
	/// 4 per second, so a slide takes at least 7.5 capped frames (1 / (4 × 1/30)).
	/// </summary>
	private const float  moveSpeed  = 1.0f / MOVE_SEC;
	/// <summary>
	/// Slide-out ends at x = -900.
	/// </summary>
	private const float  xOut        = -900.0f;
	/// <summary>
	/// Slide-in starts from x = +900.
	/// </summary>
	private const float  xIn         = +900.0f;
	
	[SerializeField] private GameObject    maskObj;
	[SerializeField] private UILabel       recoveryLabel;
	[SerializeField] private UISprite      titleSprite;
	[SerializeField] private UILabel       titleLabel;
	[SerializeField] private UILabel       lvLabel;
	[SerializeField] private GameObject	   lvTextObj;
	[SerializeField] private GameObject	   lvBase;
	[SerializeField] private Param[]       paramTbl;
	[SerializeField] private GameObject[]  specialObjs;
	[SerializeField] private UILabel       buttonLabel;
	[SerializeField] private UITexture 	   bgPlate;
	[SerializeField] private string        TitleRestBaseSpriteName     = "Quest_ChallengeDataBaseGreen";
	[SerializeField] private string        TitleTrainingBaseSpriteName = "Quest_ChallengeDataBaseOrange";

	public  GameObject			buttonTopObj;  		// 全体ボタンの最上位のオブジェクト(主にコライダーをもとめるため)
	private InitParam			initParam;			// 初期化の際のパラメタ
	private Mode				mode = Mode.None;	// 動作モード
	/// <summary>
	/// 0 at the start of a slide, 1 when it ends.
	/// </summary>
	private float				moveRate;			// モードの移動量比率(0～1)
	private float				moveDelay;			// モードの動作遅延
	private Color				otherCol  = new Color(1.0f, 1.0f, 1.0f, 1.0f);
	/// <summary>
	/// Value color for power rows in both layouts.
	/// </summary>
	private Color				powerCol  = new Color(249.0f / 255.0f, 147.0f / 255.0f, 64.0f  / 255.0f, 1.0f);
	/// <summary>
	/// Value color for the XP row.
	/// </summary>
	private Color				expCol    = new Color(51.0f  / 255.0f, 1.0f,          47.0f  / 255.0f, 1.0f);

	// 特別アイコンの空きインデックスを取得
	public int GetSpecialIconIndex()
	{
		// リラックス休憩の場合は、出現位置を示さないので、-1
		if ( ChallengeUtil.IsTrainingTypeRest(initParam.trainingOption.trainingType) )
		{
			return -1;
		}

		// Returns the first inactive slot; Setup hides every slot that specialTbl does not fill,
		// so with three slots and a two-entry table this returns 2.
		for ( int i=0 ; i<specialObjs.Length ; i++ )
		{
			if ( ! specialObjs[i].activeSelf )
			{
				// 非アクティブにしているということは、アイコンを使用していないということ
				return i;
			}
		}
		// すべて使用されていた。
		return -1;
	}
	// 特別アイコンのオブジェクトを取得
	public GameObject GetSpecialIconObj(int index)
	{
		return specialObjs[index];
	}
	// 特別アイコンのワールドポジションを返す
	public Vector3 GetSpecialIconWorldPosition(int no)
	{
		// An index at or past the end of the slots yields Vector3.zero.
		if ( no < specialObjs.Length )
		{
			return specialObjs[no].transform.position;
		}
		return Vector3.zero;
	}
	// 特訓種別を取得する
	public FOX3api.TrainingType GetTrainingType()
	{
		// Reads the stored InitParam, so Setup must have run.
		return initParam.trainingOption.trainingType;
	}
	// 初期化
	public void Setup(InitParam _initParam, bool withAnimation = false)
	{
		// Kept for GetSpecialIconIndex and GetTrainingType, which read it later.
		initParam = _initParam;

		// 共通情報部分
		titleLabel.text = initParam.trainingOption.title;
		// テクスチャ設定はbundleから行う
		string path = imageBasePath + initParam.trainingOption.id.ToString() + ".png";
		// The texture path is built from the option id, e.g. id 12 gives ".../600x140/12.png".
		var texture = Torravan.BundleResource.Load<Texture2D>(path);
		bgPlate.mainTexture = texture;

		// 練習種別によって表示差異
		if ( ChallengeUtil.IsTrainingTypeRest(initParam.trainingOption.trainingType) )
		{
			// リラックス休憩型
			int bpUpPower = initParam.trainingOption.requiredPower;
			// Rest options show only row 1, with the power they restore.
			SetParamDisp(0, false);
			// "+0;-0" prints a sign on every value: 20 gives "+20", 0 gives "+0".
			SetParamText(1, Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("ChallengeSelect.RecoverPowerTitle", new string[0]), bpUpPower.ToString("+0;-0"), powerCol, withAnimation);
			SetParamDisp(2, false);
			maskObj.SetActive(false);
			lvTextObj.SetActive(false);
			titleSprite.spriteName = TitleRestBaseSpriteName;
			buttonLabel.text       = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Match.Challenge.TrainingSelect.GoRest", new string[0]);
			// リラックス休憩の場合はスペシャルはすべて閉じます
			for ( int i = 0 ; i < specialObjs.Length ; i++ )
			{
				specialObjs[i].SetActive(false);
			}
		}
		else
		{
			// それ以外の場合
			int bpDownPower = initParam.trainingOption.requiredPower * -1;
			// The cost is negated for display, so requiredPower 15 shows "-15".
			SetParamText(0, Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("ChallengeSelect.RequiredPowerTitle", new string[0]), bpDownPower.ToString("+0;-0"), powerCol, withAnimation);
			SetParamText(1, Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("ChallengeSelect.ExpTitle", new string[0]), initParam.trainingOption.grantXP.ToString("+0;-0"), expCol, withAnimation);
			SetParamText(2, Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("ChallengeSelect.AchievementTitle", new string[0]), initParam.trainingOption.achievementText, otherCol, withAnimation);
			// On an accident the mask covers the plate and shows the recovery count.
			if ( initParam.bAccident )
			{
				// 事故発生の場合
				recoveryLabel.text = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Match.Challenge.TrainingSelectWidget.RecoverValue", new string[] { initParam.recoveryCount.ToString() });
				maskObj.SetActive(true);
			}
			else
			{
				// 事故発生で無い場合
				maskObj.SetActive(false);
			}

			lvLabel.text = initParam.level.ToString();
			lvTextObj.SetActive(true);
			titleSprite.spriteName = TitleTrainingBaseSpriteName;
			buttonLabel.text       = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Match.Challenge.TrainingSelect.GoTraining", new string[0]);

			// 特アイコンは消しておく(振り替える場合は、再度付与される)
			for ( int i = 0 ; i < specialObjs.Length ; i++ )
			{
				// iconを先に消す
				var icons = specialObjs[i].GetComponentsInChildren<WidgetChallengeSpecialIcon>();
				// Icons from an earlier Setup are removed before slots are refilled.
				foreach(var widget in icons)
				{
					Destroy(widget.gameObject);
				}
				
				// オブジェクトを振り分ける
				if(initParam.specialTbl != null && i < initParam.specialTbl.Count)
				{
					// Slot i gets the icon for specialTbl[i]; with three slots and a table of two
					// ids, slots 0 and 1 show and slot 2 is hidden.
					specialObjs[i].SetActive(true);
					var iconParam = new WidgetChallengeSpecialIcon.Options();
					iconParam.id          = initParam.specialTbl[i];
					WidgetChallengeSpecialIcon.Create(specialObjs[i], iconParam);
				}
				else
				{
					specialObjs[i].SetActive(false);
				}
			}
		}
		
		// スライドイン初期化処理
		if ( initParam.slideIn )
		{
			// The plate is placed at xIn and moves in at once, or after delaySlideIn seconds if
			// that is positive.
			moveRate = 0.0f;
			transform.localPosition = new Vector3(xIn, transform.localPosition.y, transform.localPosition.z);
			if ( initParam.delaySlideIn <= 0.0f )
			{
				moveDelay = 0.0f;
				mode = Mode.SlideIn;
			}
			else
			{
				moveDelay = initParam.delaySlideIn;
				mode = Mode.DelaySlideIn;
			}
		}
		else
		{
			// Without slide-in the plate's position is left unchanged.
			mode = Mode.None;
		}
	}

	// パラメタ個別設定
	public void SetParamText(int idx, string titleText, string valueText, Color valueCol, bool withAnimation)
	{
		// Indexes outside paramTbl are ignored.
		if ( idx < 0             ) return;
		if ( idx >= paramTbl.Length ) return;

		// Showing the row first also clears its labels if this is the row's first use.
		SetParamDisp(idx, true);		// 有効表示
		if ( withAnimation)
		{
			// Identical values play no animation and leave the row's mode as it is.
			if ( paramTbl[idx].titleLabel.text == titleText &&
			     paramTbl[idx].valueLabel.text == valueText &&
			     paramTbl[idx].valueLabel.color== valueCol    )
			{
				return;
			}
			paramTbl[idx].mode      = ParamMode.Wait;
			paramTbl[idx].titleText = titleText;
			paramTbl[idx].valueText = valueText;
			paramTbl[idx].valueCol  = valueCol;
			// UpdateParamTbl writes the stored values once IsAnimationChangeParam turns true.
			paramTbl[idx].animCtrlTrainingParam.gameObject.SetActive(true);
			paramTbl[idx].animCtrlTrainingParam.PlayOpen();
		}
		else
		{
			// Without animation the labels change at once.
			paramTbl[idx].titleLabel.text = titleText;
			paramTbl[idx].valueLabel.text = valueText;
			paramTbl[idx].valueLabel.color= valueCol;
		}
	}
	
	private void UpdateParamTbl()
	{
		// Runs only in Mode.None, so rows left in Wait during a slide are applied after it ends.
		for ( int i = 0 ; i < paramTbl.Length ; i++ )
		{
			switch ( paramTbl[i].mode )
			{
			case ParamMode.Init:
			case ParamMode.Nop:
				break;
			case ParamMode.Wait:
				if(paramTbl[i].animCtrlTrainingParam.IsAnimationChangeParam){
					paramTbl[i].titleLabel.text = paramTbl[i].titleText;
					paramTbl[i].valueLabel.text = paramTbl[i].valueText;
					paramTbl[i].valueLabel.color= paramTbl[i].valueCol;
					paramTbl[i].mode            = ParamMode.Nop;
				}
				break;
			}
		}
	}

	// パラメタ個別設定
	public void SetParamDisp(int idx, bool sw)
	{
		if ( idx < 0               ) return;
		if ( idx >= paramTbl.Length ) return;

		// The first call on a row clears its labels and leaves it in Nop.
		if ( paramTbl[idx].mode == ParamMode.Init )
		{
			paramTbl[idx].titleLabel.text = string.Empty;
			paramTbl[idx].valueLabel.text = string.Empty;
			paramTbl[idx].mode            = ParamMode.Nop;
		}

		paramTbl[idx].obj.SetActive(sw);
	}

	// 更新
	private void Update()
	{
		float tm = Time.deltaTime;
		if ( tm > LIMIT_DELTA ) tm = LIMIT_DELTA;

		switch ( mode )
		{
		case Mode.None:
			UpdateParamTbl();
			break;

		case Mode.SlideIn:
			// Halfway (moveRate 0.5) the eased value is 1 - 2^-5 = 0.96875, so x = 900 × 0.03125 =
			// 28.125.
			moveRate += tm * moveSpeed;
			if ( moveRate > 1.0f )
			{
				moveRate = 1.0f;
				mode = Mode.None;
				// Snaps to exactly 0 because easeOutExpo at 1 gives 0.999…, never 1.
				transform.localPosition = new Vector3(0.0f, transform.localPosition.y, transform.localPosition.z);
			}
			else
			{
				float v = easeOutExpo(0.0f, 1.0f, moveRate);
				transform.localPosition = new Vector3(xIn * (1.0f - v), transform.localPosition.y, transform.localPosition.z);
			}
			break;

		case Mode.DelaySlideIn:
			// The delay counts down with the same capped step as the slide.
			moveDelay -= tm;
			if ( moveDelay <= 0.0f )
			{
				moveDelay = 0.0f;
				mode = Mode.SlideIn;
			}
			break;

		case Mode.DelaySlideOut:
			moveDelay -= tm;
			if ( moveDelay <= 0.0f )
			{
				moveDelay = 0.0f;
				mode = Mode.SlideOut;
			}
			break;

		case Mode.SlideOut:
			moveRate += tm * moveSpeed;
			if ( moveRate > 1.0f )
			{
				moveRate = 1.0f;
				mode = Mode.None;
				transform.localPosition = new Vector3(xOut, transform.localPosition.y, transform.localPosition.z);
			}
			else
			{
				float v = easeOutExpo(0.0f, 1.0f, moveRate);
				// Slide-out eases from x = 0 toward xOut and snaps to xOut when moveRate passes 1.
				transform.localPosition = new Vector3(xOut * v, transform.localPosition.y, transform.localPosition.z);
			}
			break;
		}
	}

	/// <summary>
	/// 1.0fの値をイーズアウトで計算する
	/// </summary>
	private float easeOutExpo(float start, float end, float value)
    {
        // With start 0 and end 1 this reduces to 1 - 2^(-10 × value): 0 at value 0, about 0.999 at
        // value 1.
        end -= start;
        return end * ( -Mathf.Pow(2, -10 * value) + 1 ) + start;
    }

	
	/// <summary>
	/// 指定時間を遅延後にスライドアウトしてゆく
	/// </summary>
	public void SlideOut(float delay = 0.0f)
	{
		// Reset so the slide-out always starts its easing from the beginning.
		moveRate = 0.0f;
		if ( delay <= 0.0f )
		{
			moveDelay = 0.0f;
			mode = Mode.SlideOut;
		}
		else
		{
			moveDelay = delay;
			mode = Mode.DelaySlideOut;
		}
	}
	
	/// <summary>
	/// アイコンを差し替える
	/// </summary>
	public void SetSpecialIcon(int i, GameObject iconObj)
	{
		specialObjs[i].SetActive(true);
		// NGUITools.AddChild creates a copy of iconObj under the slot; the copy's scale is then
		// set to 1 on x and y and 0 on z.
		GameObject icon = NGUITools.AddChild(specialObjs[i], iconObj);
		icon.transform.localScale = new Vector3(1.0f,1.0f,0.0f);
	}
	
	/// <summary>
	/// スライドが終了してたらtrue
	/// </summary>
	public bool IsSlideEnd()
	{
		// True whenever no slide or delay is running.
		if ( mode == Mode.None ) return true;
		return false;
	}
	
	/// <summary>
	/// スライドを完了させる
	/// </summary>
	public void ForceSlideEnd()
	{
		// Puts the plate at its resting x = 0 and stops any delay or slide in progress.
		transform.localPosition = new Vector3(0.0f, transform.localPosition.y, transform.localPosition.z);
		mode = Mode.None;
	}
}
