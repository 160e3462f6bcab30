/*
 * Shows one reward entry driven by a small state machine. Setup reads a reward status, picks the
 * title text and star sprite, and leaves the entry in either Normal or Wait. Play starts a delay
 * that Update measures. After it, a newly received reward in Result mode runs a two-step star
 * scale tween before reaching Normal, and every other entry goes straight to Normal. SkipPlay
 * jumps to Normal from Wait or DelayWait, and callers poll IsNormal to learn when the entry has
 * settled; Setup must run first because it caches the star object the tweens scale.
 */
using FOX3api;
using UnityEngine;
using Torravan;

public class ChallengeStoryReward : MonoBehaviour 
{
    public enum RewardType
    {
        None,
        StoryClear,
        GetPoint1000,
        WonMatchOne,
        PerfectPractice,
        PerfectMatches,
    }

    public enum ProcMode{
        Ready,
        Result
    }

    public class InitParam{
        public ProcMode procMode;
        public FOX3api.ConditionalRewardStatus status;
    }

    private enum EffMode
    {
        None,
        StarEffectPlay,
        Normal,
    }

    private enum Mode
    {
        None,
        Wait,
        DelayWait,
        EffectPlay,
        Normal,
    }
    /// <summary>
    /// The first tween grows the star from 0 to 3 on x and y over this time, and the second shrinks
    /// it back to 1 over EFFECT2_STAR_SEC, so the whole effect lasts 0.8 s.
    /// </summary>
    const float EFFECT1_STAR_SEC = 0.5f;
    const float EFFECT2_STAR_SEC = 0.3f;

    public UILabel uiLabelTitle;
    public UITexture uiItemTexture;
    public UILabel uiLabelItemAmount;
    public UISprite rewardStarSprite;

    GameObject rewardStarObj;
    EffMode effMode;
	Mode mode;
	InitParam initParam;
	/// <summary>
	/// Seconds accumulated while in DelayWait; Play resets it to zero and Update compares it with
	/// delay.
	/// </summary>
	float counter;
    RewardType rewardType;
    float delay;

    public RewardType Setup(InitParam _initParam)
	{
		initParam = _initParam;

        rewardStarObj = rewardStarSprite.gameObject;

        rewardType = CalcReward(initParam.status);

        return rewardType;
	}

    RewardType CalcReward(FOX3api.ConditionalRewardStatus status)
    {
        RewardType retReward = RewardType.None;

        // A null status leaves retReward at None, so the block at the end hides every element and
        // the entry is Normal with no Wait phase.
        if (status == null)
        {
            mode = Mode.Normal;
        }
        else
        {
            ItemProxy.ItemInformation itemInformation = SingletonMono<ItemProxy>.instance.GetInformationById(status.rewardCondition.itemId);
            if (itemInformation != null)
            {
                string fullPath = "Assets/AssetBundles/Init/SingleFiles/ItemImage/100x100/" + itemInformation.configItem.imageName + ".png";
                DebugUtils.LogWarning("This texture image was already moved to 2DPlayers :" + fullPath);
            }
			// This title also sets retReward, so the hide block at the end skips
			// won-match rewards.
			if ((retReward == RewardType.None) && status.rewardCondition.conditionCount >= 1 && status.rewardCondition.conditionType == ChallengeEndRewardConditionType.WON_MATCHES)
			{
				uiLabelTitle.text = SingletonMono<LocalizationProxy>.instance.GetKey(
					"Match.Challenge.StoryReward.WonMatchOne"
				);
				retReward = RewardType.WonMatchOne;
			}

            // Both title tests need a conditionCount of at least 1; a count of 0 leaves retReward
            // at None and the entry hidden.
            if ((retReward == RewardType.None) && status.rewardCondition.conditionCount >= 1 && status.rewardCondition.conditionType == ChallengeEndRewardConditionType.STORY_CLEAR)
            {
	            uiLabelTitle.text = SingletonMono<LocalizationProxy>.instance.GetKey(
		            "Match.Challenge.StoryReward.StoryClear"
	            );
                retReward = RewardType.StoryClear;
            }

            // A reward not yet received gets Star02 with no animation. For a received reward the
            // tween plays only when it is new and shown in Result mode, since Ready cancels it.
            if (!status.received)
            {
                rewardStarSprite.spriteName = "Common_RewardStar02";
                effMode = EffMode.Normal;
            }
            else
            {
                bool newReward = status.newReward;

                switch ( initParam.procMode )
                {
                case ProcMode.Ready: //  最初から新規獲得アイテム演出モードの時は新規獲得演出をキャンセル
                    newReward = false;
                    break;

                case ProcMode.Result:   //  普通に結果なら既存のロジックで突入
                    break;
                }

                if (newReward)
                {
                    rewardStarSprite.spriteName = "Common_RewardStar02";
                    effMode = EffMode.StarEffectPlay;
                }
                else
                {
                    rewardStarSprite.spriteName = "Common_RewardStar01";
                    effMode = EffMode.Normal;
                }
            }
            mode = Mode.Wait;
        }

        // Every element is hidden unless a reward was recognised, and the entry goes
        // straight to Normal.
        if (retReward == RewardType.None)
        {
            uiLabelItemAmount.gameObject.SetActive(false);
            rewardStarSprite.gameObject.SetActive(false);
            uiLabelTitle.gameObject.SetActive(false);
            uiItemTexture.gameObject.SetActive(false);
            mode = Mode.Normal;
        }

        return RewardType.None;
    }

	/// <summary>
	/// Only an entry in Wait reacts. Calls in any other mode, including a second call during
	/// DelayWait, are ignored, so the delay is not restarted.
	/// </summary>
	public void Play( float _delay = 0.0f )
	{
		if( mode == Mode.Wait )
		{
			counter = 0.0f;
			delay = _delay;
			mode = Mode.DelayWait;
		}
	}

    /// <summary>
    /// iTween calls this by name on this gameObject when the first tween ends; renaming it or
    /// StarEff2End breaks the chain and leaves the entry stuck in EffectPlay.
    /// </summary>
    void StarEff1End()
    {
        iTween.ScaleTo(rewardStarObj, iTween.Hash("x", 1.0f, "y", 1.0f, "time", EFFECT2_STAR_SEC, "oncomplete", "StarEff2End", "oncompletetarget", this.gameObject));
    }

    void StarEff2End()
    {
        effMode = EffMode.Normal;
    }

	/// <summary>
	/// Has no effect once the tween is running in EffectPlay; that case reaches Normal only through
	/// StarEff2End.
	/// </summary>
	public void SkipPlay()
	{
		if( mode == Mode.DelayWait )
		{
			switch( effMode )
			{
			case EffMode.StarEffectPlay:
				rewardStarSprite.spriteName = "Common_RewardStar01";//  最初から既獲得アイテム演出モードの時は赤を解除
				mode = Mode.Normal;
				break;

			case EffMode.Normal:
			default:
				mode = Mode.Normal;
				break;
			}
		}
		else if( mode == Mode.Wait )
		{
			mode = Mode.Normal;
		}
	}

	public bool IsNormal()
	{
		if( mode == Mode.Normal )
		{
			return true;
		}
		return false;
	}

	void Update()
	{
		switch( mode )
		{
		case Mode.None:
			break;

		case Mode.Wait:
			break;

		case Mode.DelayWait:
			// Example: Play(0.5f) at 60 frames per second adds about 0.0167 per frame, so the
			// branch below fires after roughly 30 frames.
			counter += Time.deltaTime;
			if( counter >= delay )
			{
				switch( effMode )
				{
				case EffMode.StarEffectPlay:
					// Collapsing x and y to 0 first makes the star grow from nothing, while z
					// stays 1.
					rewardStarObj.transform.localScale = new Vector3(0,0,1);
					iTween.ScaleTo(rewardStarObj, iTween.Hash("x", 3.0f, "y", 3.0f, "time", EFFECT1_STAR_SEC, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "StarEff1End", "oncompletetarget", this.gameObject));
                    // The Star02 sprite chosen in CalcReward is replaced by Star01 as the growth
                    // begins.
                    rewardStarSprite.spriteName = "Common_RewardStar01";
                    mode = Mode.EffectPlay;
					break;

				case EffMode.Normal:
				default:
					mode = Mode.Normal;
					break;
				}
			}
			break;

		// Waits here until StarEff2End sets effMode to Normal after both tweens.
		case Mode.EffectPlay:
			if( effMode == EffMode.Normal )
			{
				mode = Mode.Normal;
			}
			break;

		case Mode.Normal:
			break;
		}
	}
}
