using UnityEngine;

/// <summary>
/// A screen transition run by TransitionManager between two scenes: StartTransition covers the
/// screen (In, then Loop while the next scene loads), FinishInitScene uncovers it (Out, then
/// Finish).
/// </summary>
public abstract class TransitionBase : MonoBehaviour
{
	public enum Status
	{
		TransitionIn,
		TransitionLoop,
		TransitionOut,
		TransitionFinish,
	}

	public Status status { get; protected set; } = Status.TransitionFinish;

	/// <summary>
	/// Builds the transition's objects under the transition panel.
	/// </summary>
	public virtual void Init(GameObject parent)
	{
	}

	/// <summary>
	/// Removes what Init built, before the transition is replaced.
	/// </summary>
	public virtual void Finish()
	{
	}

	public virtual void Update()
	{
	}

	public abstract void StartTransition();

	public abstract void FinishInitScene();

	public virtual void PlayLoadingAnimation()
	{
	}
}
