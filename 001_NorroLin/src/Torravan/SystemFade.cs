using UnityEngine;

namespace Torravan
{
	/// <summary>
	/// Transition by a plain black fade of the FadeManager board: fade out to black, stay, fade
	/// back in once the next scene is ready.
	/// </summary>
	public class SystemFade : TransitionBase
	{
		public override void Init(GameObject parent)
		{
			if (SingletonMono<FadeManager>.instance == null)
			{
				FadeManager.Create(parent);
			}
		}

		public override void Finish()
		{
			SingletonMono<FadeManager>.instance.SetBoardEnable(false);
		}

		public override void Update()
		{
			base.Update();
			FadeManager fade = SingletonMono<FadeManager>.instance;
			switch (status)
			{
			case Status.TransitionIn:
				if (fade.IsFinish())
				{
					status = Status.TransitionLoop;
				}
				break;
			case Status.TransitionOut:
				if (fade.IsFinish())
				{
					status = Status.TransitionFinish;
				}
				break;
			}
		}

		public override void StartTransition()
		{
			SingletonMono<FadeManager>.instance.StartFade(FadeManager.FadeType.Out);
			status = Status.TransitionIn;
		}

		public override void FinishInitScene()
		{
			if (status != Status.TransitionLoop)
			{
				return;
			}
			SingletonMono<FadeManager>.instance.StartFade(FadeManager.FadeType.In);
			status = Status.TransitionOut;
		}
	}
}
