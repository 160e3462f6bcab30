using UnityEngine;
using Torravan;
using PathologicalGames;

/// <summary>
/// Wraps SSizeTransitionManager; the first scene load plays no transition.
/// </summary>
public class TransitionSsize : TransitionBase {
	private SSizeTransitionManager transition;
	
	bool				isFirst = true;
	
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
			// Play is called again on every frame of TransitionIn, restarting the In animation,
			// until its callback sets Loop.
			transition.Play(() => {
				status = Status.TransitionLoop;
			});
			break;
		case Status.TransitionLoop:
			break;
		case Status.TransitionOut:
			// Status leaves TransitionOut at once, so Stop is called only once.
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
		// The first FinishInitScene only clears isFirst, since that scene had no transition
		// started.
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
