/*
 * Shows one stage plate on a road map and manages whether it is locked. Setup fills the labels,
 * icons, condition rows and banner from Options and decides the starting lock state. Update plays
 * the unlock animation once FinishedFadeIn asks for it, and afterwards swaps the lock overlay and
 * button as the stage's time window opens or closes, calling changeLockCallback on each change.
 * The click button exists only when callbackFunc is set.
 */
using System;
using System.Collections.Generic;
using FOX3api;
using UnityEngine;
using Torravan;

public class WidgetRoadMapPlate : MonoBehaviour
{
	public Options options;
	
	[SerializeField]private UILabel titleLabel;
	[SerializeField]private UILabel subTitleLabel;
	[SerializeField]private UILabel descriptionLabel;
	/// <summary>
	/// Paired by index with conditionObjs; at most MAX_COND_NUM rows are used.
	/// </summary>
	[SerializeField]private UILabel[] conditionLabels;
	[SerializeField]private GameObject[] conditionObjs;
	[SerializeField]private GameObject conditionTopObj;
	[SerializeField]private GameObject buttonObj;
	public  ConfigDivergenceMatchStage stageConfig;
	[SerializeField]private GameObject noneOpenObj;
	[SerializeField]private GameObject ticketIconObj;
	[SerializeField]private GameObject playerIconObj;
	[SerializeField]private UISprite roadIconSprite;
	[SerializeField]private GameObject powerIconObj;
	[SerializeField]private UILabel powerLabel;
	[SerializeField]private GameObject newObj;
	[SerializeField]private GameObject rematchObj;
	[SerializeField]private UITexture panelTexture;
	[SerializeField]private UILabel roadRankLabel;
	[SerializeField]private GameObject subTextObj;
	
	private bool requestUnlocked;
	private bool setuped = false;
	public bool unlocked = false;
	
	private SimpleSpriteButton button;
	
	private const int MAX_COND_NUM = 2;

	private DivergenceProxy.TimeDuration timeDuration;

	/// <summary>
	/// True while a freshly unlocked plate waits for its unlock animation; it holds off the
	/// time-window check in Update.
	/// </summary>
	private bool waitUnlockAnim;
		
	#region options
	
	public class Options
	{
		public int id;
		public int index;
		public DivergenceMatchStageConfig matchStageConfig;
		public SimpleButtonBase.buttonCallBack callbackFunc;
		public SimpleButtonBase.buttonCallBack changeLockCallback;
		public bool nowUnlocked;
	}
	#endregion
	
	/// <summary>
	/// セットアップ.
	/// </summary>
	public void Setup(Options options)
	{
		this.options = options;
		waitUnlockAnim = false;
		SetupPlage();
		setuped = true;
	}
	
	/// <summary>
	/// A negative index marks a rematch plate: it is always unlocked and has no road icon or lock
	/// overlay. Otherwise the unlock state comes from DivergenceProxy, and a stage that has just
	/// been unlocked keeps its overlay until Update animates it away.
	/// </summary>
	private void SetupPlage()
	{
		stageConfig = options.matchStageConfig.stage;

		SetTitleText(titleLabel, stageConfig.titleText, stageConfig.titleFontSize);
		
		var widgetType = stageConfig.widgetType;
		switch (widgetType)
		{
			// StageWidget and any unknown type show the subtitle and hide the rank label;
			// RoadRankWidget puts the subtitle text into the rank label and hides the sub-text
			// object.
			case (int)DivergenceWidgetType.StageWidget:
			default:
				SetTitleText(subTitleLabel, stageConfig.subtitleText, stageConfig.subtitleFontSize.ToString());
				roadRankLabel.gameObject.SetActive(false);
				break;
			
			
			case (int)DivergenceWidgetType.RoadRankWidget:
				roadRankLabel.text = stageConfig.subtitleText;
				subTextObj.SetActive(false);
				break;
		}
		SetTitleText(descriptionLabel, stageConfig.opponentDescription, stageConfig.opponentDescriptionFontSize.ToString());
		
		if (options.index < 0)
		{
			rematchObj.SetActive(true);
			roadIconSprite.gameObject.SetActive(false);
		}
		else
		{
			rematchObj.SetActive(false);
			roadIconSprite.gameObject.SetActive(true);
			roadIconSprite.spriteName = SingletonMono<DivergenceProxy>.instance.GetRoadIconSpriteName(options.index);
		}
		
		// 制限条件の表示.
		ProcCondition(options.matchStageConfig.unlockConditions, options.matchStageConfig.utcTimeConditions);
		
		if (options.index < 0)
		{
			unlocked = true;
			if (options.callbackFunc != null)
			{
				button = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(buttonObj, OnClickButton, null);
			}
			noneOpenObj.SetActive(false);
		}
		else
		{
			unlocked = SingletonMono<DivergenceProxy>.instance.IsUnlockedEntryStage(options.id);
			if (unlocked)
			{
				if(options.nowUnlocked)
				{
					// The button is not created yet; Update creates it when the unlock animation
					// plays.
					waitUnlockAnim = true;
					noneOpenObj.SetActive(true);
					conditionTopObj.SetActive(true);
				}else{
					if (options.callbackFunc != null)
					{
						button = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(buttonObj, OnClickButton, null);
					}
					noneOpenObj.SetActive(false);
					conditionTopObj.SetActive(false);
				}
			}
			else
			{
				noneOpenObj.SetActive(true);
				conditionTopObj.SetActive(true);
			}
		}
		
		powerLabel.text = SingletonMono<LocalizationProxy>.instance.GetKey("Divergence.RoadMap.MatchCoast", new []{stageConfig.requiredStaminaPoints.ToString()});
		
		SingletonMono<DivergenceProxy>.instance.SetupTicketOrPlayerIcon(stageConfig, ticketIconObj, playerIconObj);

		SetupBanner(options.matchStageConfig.banner);
	}
	
	/// <summary>
	/// The font size is parsed from a string. A result below 5 restores the label's previous size,
	/// so a size of "3" leaves the font unchanged.
	/// </summary>
	private void SetTitleText(UILabel uiLabel, string text, string size)
	{

		uiLabel.SetLineEndWrapText(text);
		var defaultSize = uiLabel.fontSize;
		var setSize = CommonUtils.SetUILabelFontSizeFromString(uiLabel, size);
		if (setSize < 5)
		{
			uiLabel.fontSize = defaultSize;
		}
	}
	
	/// <summary>
	/// timeDuration is fetched even when there are no conditions. With conditions, the first slots
	/// are filled and the rest hidden; for example, one condition with two slots shows slot 0 and
	/// hides slot 1. The loop stops early if there are fewer objects than MAX_COND_NUM.
	/// </summary>
	private void ProcCondition(List<ConfigDivergenceCondition> unlockConditions, Dictionary<ConfigDivergenceConditionType, string> utcTimeConditions)
	{
		timeDuration = SingletonMono<DivergenceProxy>.instance.GetTimeData(unlockConditions, utcTimeConditions);
		
		if (unlockConditions == null || unlockConditions.Count <= 0) {
			for (var i = 0; i < conditionObjs.Length; i++)
			{
				conditionObjs[i].SetActive(false);
			}
			conditionTopObj.SetActive(false);
			return;
		}
		conditionTopObj.SetActive(true);
		for (int i = 0; i < MAX_COND_NUM; i++) {
			if (i >= conditionObjs.Length)
			{
				return;
			}

            if (unlockConditions.Count <= i)
            {
                conditionObjs[i].SetActive(false);
            }
            else
            {
			    conditionObjs[i].SetActive(true);
			    conditionLabels[i].text = unlockConditions[i].description;
            }
		}
	}
	
	private void OnClickButton(object param)
	{
		if (options.callbackFunc != null)
		{
			options.callbackFunc(this);
		}
	}
	
	/// <summary>
	/// Only records the request; the next Update call applies it.
	/// </summary>
	public void FinishedFadeIn(bool nowUnlocked)
	{
		requestUnlocked = nowUnlocked;
	}

	private void Update()
	{
		// Fires only while the lock overlay is shown. The animation plays from its start on any
		// layer, and both flags are cleared so it runs once.
		if(requestUnlocked && noneOpenObj.activeSelf)
		{
			var anim = noneOpenObj.GetComponent<Animator>();
			if (anim != null)
			{
				anim.Play("RootUnLock", -1, 0);
			}
			if (options.callbackFunc != null)
			{
				button = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(buttonObj, OnClickButton, null);
				newObj.SetActive(true);
			}
			conditionTopObj.SetActive(false);
			requestUnlocked = false;
			waitUnlockAnim = false;
		}
		//通常ステージの場合時間帯をチェックしてロックアイコンを入れ替える
		if(waitUnlockAnim == false && setuped && options.index > 0 && timeDuration != null)
		{
			var nowOpen = timeDuration.CheckNow();
			//解放状態がかわったときかつロックボタンのときだけフラグを変える
			if(nowOpen == unlocked)
			{
				return;
			}
			
			if(nowOpen)
			{
				// A plate that started locked gets its button here, the first time its window
				// opens.
				if(button == null)
				{
					if (options.callbackFunc != null)
					{
						button = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(buttonObj, OnClickButton, null);
					}
				}else{
					button.enabled = true;
				}
				noneOpenObj.SetActive(false);
				conditionTopObj.SetActive(false);
			}else{
				if(button != null)
				{
					button.enabled = false;
				}
				noneOpenObj.SetActive(true);
				conditionTopObj.SetActive(true);
			}
			
			// The callback runs before unlocked is updated, so it still sees the previous value.
			if (options.changeLockCallback != null)
			{
				options.changeLockCallback(this);
			}
			unlocked = nowOpen;
			
		}
	}
	
	private void SetupBanner(string banner)
	{
		DebugUtils.Log("SetupBanner:" + banner);
		// The banner value is the key for the texture fetched from ImagePool.
		var tex = SingletonMono<ImagePool>.instance.GetTexture(banner);
		panelTexture.mainTexture = tex;
	}
}
