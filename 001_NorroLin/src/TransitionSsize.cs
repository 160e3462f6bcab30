/*
 * Adapts SSizeTransitionManager to the TransitionBase status flow. The first StartTransition is
 * ignored and the first FinishInitScene only clears isFirst, so the first scene gets no animation.
 * After that, StartTransition sets In, Update plays the manager once and its callback moves to
 * Loop, and FinishInitScene from Loop sets Out.
 */
using UnityEngine;
using Torravan;
using PathologicalGames;

public class TransitionSsize : TransitionBase {
	private SSizeTransitionManager transition;
	
	bool				isFirst = true;
	bool				isPlayingIn = false;
	
	public static TransitionSsize Create(GameObject go)
	{
		var transition = go.AddComponent<TransitionSsize>();
		transition.Init();
		return transition;
	}
	
	private void Init()
	{
	}
	
	public override void Update() 
	{
		base.Update();
		switch (status) {
		case Status.TransitionIn:
			// Play is called once on entering TransitionIn; its callback sets Loop.
			if (!isPlayingIn)
			{
				isPlayingIn = true;
				transition.Play(() => {
					isPlayingIn = false;
					status = Status.TransitionLoop;
				});
			}
			break;
		case Status.TransitionLoop:
			break;
		case Status.TransitionOut:
			// Status becomes Finish at once, so Stop is called on only one frame.
			status = Status.TransitionFinish;
			transition.Stop(() => {
				status = Status.TransitionFinish;
			});
			break;
		case Status.TransitionFinish:
			break;
		}
	}

	public override void StartTransition()
	{
		if (isFirst)
		{
			return;
		}

		status = Status.TransitionIn;
	}

	public override void FinishInitScene()
	{
		if (isFirst)
		{
			isFirst = false;
			return;
		}
		
		if (status != Status.TransitionLoop)
		{
			return;
		}

		status = Status.TransitionOut;
	}
}
