/*
 * Shows one special boost as a button whose look follows the boost's state. Setup stores the
 * InitParam (static info plus boost status), caches the button components, creates the icon widget
 * under iconObj, sets the title and then applies the status. SetBoostActive maps each
 * BoostActiveType to which of the lock, count and countdown objects show, what the count label
 * reads and in which color, the button look chosen through SetButtonStat, and the effect
 * animation. Setup must run before SetBoostActive, Resetup or UseSpecial, since those use
 * buttonBase, iconWidget and effectAnim cached there.
 */
using UnityEngine;

public class ChallengeSpecialButton : MonoBehaviour
{
	/// <summary>
	/// Title base sprite for the enabled look; AllEnable and LightDisable both use it.
	/// </summary>
	private const string titleBaseEnableSpriteName  = "Btn_HomeBtnBase01";
	/// <summary>
	/// Title base sprite for the grayed look, used only by AllDisable, where it is also set as the
	/// button's disabled sprite.
	/// </summary>
	private const string titleBaseDisableSpriteName = "Btn_HomeBtnBase03";
	
	[SerializeField] private UILabel        titleLabel;
	[SerializeField] private UISprite       titelSprite;
	[SerializeField] private GameObject     iconObj;
	[SerializeField] private GameObject     badgeTopObj;
	[SerializeField] private GameObject     lockObj;
	[SerializeField] private GameObject     countObj;
	[SerializeField] private GameObject     countDownObj;
	[SerializeField] private UILabel        countLabel;
	[SerializeField] private GameObject		effectObj;
	
	[SerializeField] private bool                  testUpdate;          // ★★テスト
	[SerializeField] private FOX3api.BoostActiveType testBoostActiveType;  // ★★テスト
	/// <summary>
	/// Last status applied by SetBoostActive; UseSpecial acts only when it is Unlocked.
	/// </summary>
	private FOX3api.BoostActiveType nowBoostActiveType = FOX3api.BoostActiveType.Locked; // 現在バーストタイプ
	
	public  GameObject				buttonTopObj;		// 全体ボタンのトップオブジェクト
	// パラメータ
	public  ChallengeSpecialButton.InitParam 	initParam;			// 初期化パラメータ
	private Animator							effectAnim;

	private Torravan.SimpleButtonBase				buttonBase;
	private UIWidget							buttonWidget;
	private WidgetChallengeSpecialIcon			iconWidget;
	
	/// <summary>
	/// White count text, used for the remaining-condition count in Charging and Suspended.
	/// </summary>
	private Color countColorInUnLocked  = new Color(1.0f, 1.0f, 1.0f, 1.0f);
	/// <summary>
	/// Black count text, used for the remaining duration in Activated.
	/// </summary>
	private Color countColorInActivated = new Color(0.0f, 0.0f, 0.0f, 1.0f);
	
	// アイコンのトップオブジェクト
	public GameObject IconTopObj
	{
		get
		{
			return iconObj;
		}
	}
	// アイコンウィジットのオブジェクト
	public GameObject IconWidgetObj
	{
		get
		{
			// Null until Setup has created the icon widget.
			if (iconWidget != null)
			{
				return iconWidget.gameObject;
			}
			return null;
		}
	}
	
	/// <summary>
	/// 初期化
	/// </summary>
	public void Setup(ChallengeSpecialButton.InitParam _initParam)
	{
		this.initParam = _initParam;
		// buttonTopObj must carry a SimpleButtonBase, because SetButtonStat uses buttonBase
		// whenever buttonWidget was found.
		buttonBase = buttonTopObj.GetComponent<Torravan.SimpleButtonBase>();
		buttonBase.useDisableColor = false;
		// If no child named "Button" exists, buttonWidget stays null and SetButtonStat changes
		// nothing.
		var buttonTrans = buttonTopObj.transform.FindChild("Button");
		if(buttonTrans != null)
		{
			buttonWidget = buttonTrans.GetComponent<UIWidget>();
		}
		effectAnim = this.effectObj.GetComponent<Animator>();
		
		var iconParam = new WidgetChallengeSpecialIcon.Options();
		iconParam.id = this.initParam.info.id;
		// The field keeps the created widget so SetButtonStat can tint it white or gray.
		this.iconWidget = WidgetChallengeSpecialIcon.Create(iconObj, iconParam);
		var iconWidget  = iconObj.GetComponent<UIWidget>();
		if(initParam.info != null)
		{
			titleLabel.text = initParam.info.effect.shortTitle;
		}
		// With no boost the status is not applied, so the lock, count and effect objects keep
		// their prefab state.
		if(initParam.boost != null)
		{
			SetBoostActive(this.initParam.boost.status);
		}
	}
	
	public void SetBoostActive(FOX3api.ClientViewChallengeSpecialBoost boost)
	{
		// Stored first because the Charging and Activated cases read progress and duration from
		// initParam.boost.
		initParam.boost = boost;
		SetBoostActive(boost.status);
	}
	
	public void SetBoostActive(FOX3api.BoostActiveType status)
	{
		this.nowBoostActiveType = status;
		
		switch(status)
		{
		case FOX3api.BoostActiveType.Locked:
			{
				lockObj.SetActive(true);
				countObj.SetActive(false);
				countLabel.gameObject.SetActive(false);
				countDownObj.SetActive(false);
				SetButtonStat(ButtonStat.AllDisable);
				this.effectObj.SetActive(false);
				break;
			}
		// TimeLimited gets exactly the same look as Locked.
		case FOX3api.BoostActiveType.TimeLimited:
			{
				lockObj.SetActive(true);
				countObj.SetActive(false);
				countLabel.gameObject.SetActive(false);
				countDownObj.SetActive(false);
				SetButtonStat(ButtonStat.AllDisable);
				this.effectObj.SetActive(false);
				break;
			}
		case FOX3api.BoostActiveType.Charging:
			{
				lockObj.SetActive(true);
				countObj.SetActive(true);
				countLabel.gameObject.SetActive(true);
				countDownObj.SetActive(false);
				// Remaining count is the required count minus progress, clamped at zero:
				// conditionCount 5 with progress 3 shows "2", with progress 7 it gives -2 and
				// shows "0".
				int count = initParam.info.turns.conditionCount - initParam.boost.conditionProgressCount;
				if(count < 0)
				{
					count = 0;
				}
				countLabel.text = count.ToString();
				this.countLabel.color = this.countColorInUnLocked;
				SetButtonStat(ButtonStat.AllDisable);
				this.effectObj.SetActive(false);
				break;
			}
		case FOX3api.BoostActiveType.Unlocked:
			{
				lockObj.SetActive(false);
				countObj.SetActive(false);
				countLabel.gameObject.SetActive(false);
				countDownObj.SetActive(false);
				SetButtonStat(ButtonStat.AllEnable);
				this.effectObj.SetActive(true);
				this.effectAnim.Play("ButtanEffect");
				break;
			}
		case FOX3api.BoostActiveType.Activated:
			{
				lockObj.SetActive(false);
				countObj.SetActive(false);
				countLabel.gameObject.SetActive(true);
				countDownObj.SetActive(true);
				// Activated shows the boost's duration in black and uses LightDisable, so the
				// button takes no input but keeps its full-color look.
				countLabel.text = initParam.boost.duration.ToString();
				this.countLabel.color = this.countColorInActivated;
				SetButtonStat(ButtonStat.LightDisable);
				this.effectObj.SetActive(true);
				this.effectAnim.Play("ButtanEffect_Tap");
				break;
			}
		case FOX3api.BoostActiveType.Suspended:
			{
				lockObj.SetActive(true);
				countObj.SetActive(true);
				countLabel.gameObject.SetActive(true);
				countDownObj.SetActive(false);
				// Suspended shows the full conditionCount and ignores progress.
				int count = initParam.info.turns.conditionCount;
				if(count < 0)
				{
					count = 0;
				}
				countLabel.text = count.ToString();
				this.countLabel.color = this.countColorInUnLocked;
				SetButtonStat(ButtonStat.AllDisable);
				this.effectObj.SetActive(false);
				break;
			}
		}
	}
	
	/// <summary>
	/// Three looks: fully enabled, grayed and disabled, or disabled while drawn as enabled.
	/// </summary>
	enum ButtonStat
	{
		AllEnable,
		AllDisable,
		LightDisable
	}
	private void SetButtonStat(ButtonStat stat){
		// Without the cached button widget no look is applied at all.
		if(this.buttonWidget == null)
		{
			return;
		}
		switch(stat)
		{
		case ButtonStat.AllEnable:
			this.buttonWidget.color = Color.white;	
			this.buttonBase.button.disabledColor = Color.white;
			this.iconWidget.SetColor(Color.white);
			this.titleLabel.color = Color.white;
			this.titelSprite.spriteName = titleBaseEnableSpriteName;
			this.buttonBase.SetEnable(true, false);
			this.titelSprite.color = Color.white;
			break;
		case ButtonStat.AllDisable:
			// Grays the button and icon, swaps the title base to the disabled sprite and turns off
			// input.
			this.buttonWidget.color = Color.gray;
			this.buttonBase.button.disabledColor = Color.white;
			this.buttonBase.button.disabledSprite = titleBaseDisableSpriteName;
			this.iconWidget.SetColor(Color.gray);
			this.titleLabel.color = Color.white;
			this.titelSprite.spriteName = titleBaseDisableSpriteName; 
			this.buttonBase.SetEnable(false, false);
			this.titelSprite.color = Color.white;
			
			break;
		// Turns off input but keeps white colors and the enabled sprite, used while a boost is
		// running.
		case ButtonStat.LightDisable:
			this.buttonWidget.color = Color.white;
			this.buttonBase.button.disabledColor = Color.white;
			this.buttonBase.button.disabledSprite = titleBaseEnableSpriteName;
			this.iconWidget.SetColor(Color.white);
			this.titleLabel.color = Color.white;
			this.titelSprite.spriteName = titleBaseEnableSpriteName;
			this.buttonBase.SetEnable(false, false);
			this.titelSprite.color = Color.white;
			
			break;
		}
	}
	
	/// <summary>
	/// 再初期化
	/// </summary>
	public void Resetup(ChallengeSpecialButton.InitParam _initParam)
	{
		// Skips component lookup and icon creation, so Setup must have run; unlike Setup there is
		// no null check, so the new boost must be set.
		this.initParam = _initParam;
		SetBoostActive(this.initParam.boost.status);
	}
	
	/// <summary>
	/// 使われたとき
	/// </summary>
	public void UseSpecial()
	{
		// Taps in any state other than Unlocked are ignored; the switch to Activated then reads
		// initParam.boost.duration, so boost must be set.
		if(this.nowBoostActiveType == FOX3api.BoostActiveType.Unlocked)
		{
			this.effectObj.SetActive(true);
			this.effectAnim.Play("ButtanEffect_Tap");
			SetBoostActive(FOX3api.BoostActiveType.Activated);
		}
	}
	
	private void Update()
	{
		
	}
	
	/// <summary>
	/// info supplies the id, short title and required condition count; boost supplies status,
	/// progress count and duration.
	/// </summary>
	public class InitParam
	{
		public ChallengeProxy.ChallengeSpecialInfo      info;
		public FOX3api.ClientViewChallengeSpecialBoost boost;
	}
}
