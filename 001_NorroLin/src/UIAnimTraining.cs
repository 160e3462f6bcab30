using System;
using UnityEngine;
using FOX3api;
using Torravan;

/// <summary>
/// Training result show: the degree of success, the experience gauge filling through each level
/// gained while the level label counts up, then the stats growing on the pentagon and the
/// inheritance bonus. The tap button skips the show, and once it is over leaves the screen.
/// </summary>
public class UIAnimTraining : MonoBehaviour
{
	/// <summary>
	/// Degree of success, in the order of the server's degreeOfSuccess.
	/// </summary>
	public enum AnimationType
	{
		Success,
		GreatSuccess,
	}

	private enum Step
	{
		None,
		Start,
		Gauge,
		Stats,
		End,
	}

	private const float START_TIME = 1.0f;
	private const float GAUGE_TIME_PER_LEVEL = 0.5f;
	private const float STATS_TIME = 1.0f;

	public int startExperience;
	public int startLevel;
	public int finalLevel;
	public int currentRarity;
	public SkillsPentagon skillsPentagon;
	public bool hasBonus;
	public GameObject bonusLabel;
	public GameObject bonusTextLabel;

	private Step step = Step.None;
	private float time;
	private Action tapCallback;
	private Action onEnd;
	private PlayerStats startingStats;
	private UILabel levelLabel;
	private UISlider expGauge;
	private UILabel expLabel;
	private float startGaugeValue;
	private int levelUpCount;
	private int expBefore;
	private int expAfter;
	private int expMax;

	public void SetTapButtonCallback(Action callback)
	{
		tapCallback = callback;
		Transform tap = transform.FindChild("TapButton");
		SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>((tap != null) ? tap.gameObject : gameObject, OnTap, null);
	}

	/// <summary>
	/// Puts gauge, labels and bonus back to their empty state.
	/// </summary>
	public void SetAnimationToZero()
	{
		step = Step.None;
		time = 0f;
		levelUpCount = 0;
		Transform gauge = transform.FindChild("ExpGauge");
		expGauge = (gauge != null) ? gauge.GetComponent<UISlider>() : null;
		Transform label = transform.FindChild("ExpLabel");
		expLabel = (label != null) ? label.GetComponent<UILabel>() : null;
		SetExperienceValue(0f);
		if (bonusLabel != null)
		{
			bonusLabel.SetActive(false);
		}
		if (bonusTextLabel != null)
		{
			bonusTextLabel.SetActive(false);
		}
	}

	public void SetStartingPlayerStats(PlayerStats stats)
	{
		startingStats = stats;
	}

	public void SetLevelLabel(UILabel label)
	{
		levelLabel = label;
	}

	/// <summary>
	/// The gauge's fill, 0 to 1 within the current level.
	/// </summary>
	public void SetExperienceValue(float value)
	{
		startGaugeValue = value;
		if (expGauge != null)
		{
			expGauge.value = Mathf.Clamp01(value);
		}
	}

	public void SetBeforeAndAfterLabels(int after, int before, int max)
	{
		expAfter = after;
		expBefore = before;
		expMax = max;
		SetExpLabel(before);
	}

	public void SetLevelUpCounts(int count)
	{
		levelUpCount = Mathf.Max(0, count);
	}

	public void StartAnimation(Action onEnd, AnimationType type)
	{
		this.onEnd = onEnd;
		Animator animator = GetComponent<Animator>();
		if (animator != null)
		{
			animator.Play(type.ToString(), 0, 0f);
		}
		SingletonMono<SoundProxy>.instance.PlaySoundEffect(type == AnimationType.GreatSuccess ? SoundLabel.SEEvent.TrainingSuccessBig : SoundLabel.SEEvent.TrainingSuccess);
		SetLevelText(startLevel);
		time = 0f;
		step = Step.Start;
	}

	private void Update()
	{
		switch (step)
		{
		case Step.Start:
			time += Time.deltaTime;
			if (time >= START_TIME)
			{
				time = 0f;
				step = Step.Gauge;
			}
			break;
		case Step.Gauge:
			time += Time.deltaTime;
			UpdateGauge(time);
			if (time >= GaugeTime())
			{
				StartStats();
			}
			break;
		case Step.Stats:
			time += Time.deltaTime;
			if (time >= STATS_TIME)
			{
				Finish();
			}
			break;
		}
	}

	/// <summary>
	/// The gauge fills once per level gained, then up to the final experience.
	/// </summary>
	private void UpdateGauge(float elapsed)
	{
		float total = GaugeTime();
		float rate = (total > 0f) ? Mathf.Clamp01(elapsed / total) : 1f;
		float finalValue = levelUpCount + FinalGaugeValue();
		float value = Mathf.Lerp(startGaugeValue, finalValue, rate);
		int levels = Mathf.Min(levelUpCount, (int)value);
		SetLevelText(Mathf.Min(startLevel + levels, finalLevel));
		if (expGauge != null)
		{
			expGauge.value = (rate >= 1f) ? FinalGaugeValue() : value - levels;
		}
		SetExpLabel(Mathf.RoundToInt(Mathf.Lerp(expBefore, expAfter, rate)));
	}

	private float GaugeTime()
	{
		return GAUGE_TIME_PER_LEVEL * (levelUpCount + 1);
	}

	private float FinalGaugeValue()
	{
		return (expMax > 0) ? Mathf.Clamp01((float)expAfter / expMax) : 1f;
	}

	private void StartStats()
	{
		UpdateGauge(GaugeTime());
		SetLevelText(finalLevel);
		PlayerTrainingOutDto result = SingletonMono<TrainingProxy>.instance.GetLastResult();
		if (skillsPentagon != null && startingStats != null && result != null && result.trainedPlayer != null)
		{
			skillsPentagon.SetParametersWithAnimation(startingStats, result.trainedPlayer.parameters, STATS_TIME);
		}
		if (hasBonus)
		{
			if (bonusLabel != null)
			{
				bonusLabel.SetActive(true);
			}
			if (bonusTextLabel != null)
			{
				bonusTextLabel.SetActive(true);
			}
		}
		time = 0f;
		step = Step.Stats;
	}

	private void Finish()
	{
		step = Step.End;
		if (onEnd != null)
		{
			onEnd();
		}
	}

	/// <summary>
	/// A tap during the show jumps to its end; after it, the tap callback runs.
	/// </summary>
	private void OnTap(object param)
	{
		switch (step)
		{
		case Step.Start:
		case Step.Gauge:
			StartStats();
			Finish();
			break;
		case Step.Stats:
			Finish();
			break;
		case Step.End:
		case Step.None:
			if (tapCallback != null)
			{
				tapCallback();
			}
			break;
		}
	}

	private void SetLevelText(int level)
	{
		if (levelLabel != null)
		{
			levelLabel.text = level.ToString();
		}
	}

	private void SetExpLabel(int experience)
	{
		if (expLabel != null)
		{
			expLabel.text = experience + " / " + expMax;
		}
	}
}
