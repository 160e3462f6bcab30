using UnityEngine;
using FOX3api;

/// <summary>
/// One reward slot of the challenge training result: a ball count or a ticket, opened by its item
/// animation after its delay. Normal is the state once the slot shows its reward.
/// </summary>
public class ChallengeTrainingResultItem : MonoBehaviour
{
	public class InitParam
	{
		public int index;
		public int ball;
		public PlayerReward ticket;
		public float delay;
	}

	private enum Step
	{
		Wait,
		Delay,
		Play,
		Normal,
	}

	private const string OPEN_STATE = "ItemOpen";

	private InitParam initParam;
	private UIAnimChallengeItemOpen itemAnimation;
	private Step step = Step.Wait;
	private float delayTime;

	public void Setup(InitParam initParam)
	{
		this.initParam = initParam;
		step = Step.Wait;

		itemAnimation = GetComponentInChildren<UIAnimChallengeItemOpen>(true);
		if (itemAnimation != null && itemAnimation.topAnim == null)
		{
			itemAnimation = null;
		}
		if (itemAnimation != null)
		{
			itemAnimation.Init();
			itemAnimation.PlayIdle();
		}

		Transform labelTrans = transform.FindChild("Label");
		if (labelTrans != null)
		{
			UILabel label = labelTrans.GetComponent<UILabel>();
			if (label != null)
			{
				label.text = (initParam.ticket == null) ? initParam.ball.ToString() : string.Empty;
			}
		}
	}

	/// <summary>
	/// Opens the slot once its delay has passed.
	/// </summary>
	public void DelayPlay()
	{
		if (step != Step.Wait)
		{
			return;
		}
		delayTime = initParam.delay;
		step = Step.Delay;
	}

	/// <summary>
	/// Shows the opened reward at once.
	/// </summary>
	public void SkipPlay()
	{
		if (step == Step.Normal)
		{
			return;
		}
		if (itemAnimation != null)
		{
			ShowReward();
			itemAnimation.topAnim.Play(OPEN_STATE, 0, 1f);
		}
		step = Step.Normal;
	}

	public bool IsNormal()
	{
		return step == Step.Normal;
	}

	private void Update()
	{
		switch (step)
		{
		case Step.Delay:
			delayTime -= Time.deltaTime;
			if (delayTime <= 0f)
			{
				if (itemAnimation == null)
				{
					step = Step.Normal;
					break;
				}
				ShowReward();
				step = Step.Play;
			}
			break;
		case Step.Play:
			if (itemAnimation.IsAnimationEnd)
			{
				step = Step.Normal;
			}
			break;
		}
	}

	private void ShowReward()
	{
		if (initParam.ticket == null)
		{
			itemAnimation.PlayBall();
		}
		else
		{
			itemAnimation.PlayTicket();
		}
	}
}
