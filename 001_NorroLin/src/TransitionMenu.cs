/*
 * Runs the menu transition panel by sampling its Animator by hand: speed stays 0, and each frame
 * seeks the state to playTime divided by the clip length. StartTransition shows the resting Stay
 * state the first time and the In state after that; once In ends the status becomes Loop.
 * FinishInitScene starts Out only from Loop, and the end of Out hides the panel and CommMarkPanel
 * and broadcasts OnTransitionOutFinish to the current scene UI.
 */
using UnityEngine;
using Torravan;
using NorroLin;

public class TransitionMenu : TransitionBase {
	
	enum AnimStat {
		None,
		PrepPlay,
		Play,
		End,
	}
	private AnimStat	animStat;
	
	private Animator		transitionAnimator;
	private GameObject	transitionObject;
	
	AnimationClip[]		animClips;
	AnimationClip		currentAnimClip;
	float				playTime;
	string				currentStateName;
	
	/// <summary>
	/// Caps each frame's advance at one 30 fps frame, so a hitch slows the transition instead of
	/// skipping it. With a 0.5 s clip, a 0.1 s frame moves playTime by 0.0333 s, a rate of about
	/// 0.067.
	/// </summary>
	private const float ANIM_DELTA_LIMIT_TIME = 0.033333333f;
	
	bool				isFirst = true;

	void PlayAnim(string statName)
	{
		// Showing the panel also shows CommMarkPanel; both are hidden again when Out ends.
		if (!transitionObject.activeSelf)
		{
			transitionObject.SetActive(true);
			SingletonMono<CommMarkPanel>.instance.SetDisp(true);
		}
		
		if (animClips == null)
		{
			// Clips are read from the controller once and reused to find each state's length.
			animClips = transitionAnimator.runtimeAnimatorController.animationClips;
		}

		currentAnimClip = AnimatorHelper.GetAnimationClip(animClips, statName);
		currentStateName = statName;

		
		
		
		playTime = 0f;
		
		transitionAnimator.speed = 0f;
		transitionAnimator.Play(currentStateName, 0, 0f);
		// Update(0) applies the pose at time 0 in this frame; PrepPlay then holds that pose for
		// one more frame before AnimUpdate starts advancing.
		transitionAnimator.Update(0f);

		animStat = AnimStat.PrepPlay;
	}
	
	void AnimUpdate()
	{
		switch (animStat)
		{
		case AnimStat.None:
			break;
		case AnimStat.PrepPlay:
			animStat = AnimStat.Play;
			break;
		case AnimStat.Play:
			float deltaTime = Time.deltaTime;
			if (deltaTime >= ANIM_DELTA_LIMIT_TIME)
			{
				DebugUtils.Log("OVER TIME:" + deltaTime);
				deltaTime = ANIM_DELTA_LIMIT_TIME;
			}
			
			playTime += deltaTime;
			float playRate = playTime / currentAnimClip.length;
			// Clamped because playTime runs past the length on the last frame; the state ends only
			// once playTime exceeds the length, after a final sample at 1.
			playRate = Mathf.Clamp01(playRate);
			
			transitionAnimator.Play(currentStateName, 0, playRate);
			transitionAnimator.Update(0f);
			
			if (playTime > currentAnimClip.length)
			{
				animStat = AnimStat.End;
			}
			break;
		case AnimStat.End:
			break;
		}
	}
	
	bool IsAnimEnd()
	{
		if (animStat == AnimStat.End)
			return true;
		return false;
	}
	
	public static TransitionMenu Create(GameObject go)
	{
		TransitionMenu transitionMenu = go.AddComponent<TransitionMenu>();
		transitionMenu.Init();
		return transitionMenu;
	}
	
	private void Init()
	{
	}
	
	public override void Init(GameObject parent)
	{
		DebugUtils.Log(DebugUtils.GetMethod());
		GameObject prefab = BundleResource.Load<GameObject>("AnimationData/Transition/TransitionPanel.prefab");
		transitionObject = NGUITools.AddChild(parent, prefab);
		transitionAnimator = transitionObject.GetComponent<Animator> ();
		// Hidden here, but PlayAnim below finds it inactive and shows it again in the Stay state.
		transitionObject.SetActive(false);

		PlayAnim("TransitionPanelStay");
	}
	
	
	public override void Finish()
	{
		DebugUtils.Log(DebugUtils.GetMethod());
		Destroy(transitionObject);
	}
	
	public override void Update() 
	{
		base.Update();
		switch (status) {
		case Status.TransitionIn:
			if (IsAnimEnd()) {
				status = Status.TransitionLoop;
			}
			break;
		case Status.TransitionLoop:
			break;
		case Status.TransitionOut:
			if (IsAnimEnd()) {
				SingletonMono<CommMarkPanel>.instance.SetDisp(false);
				transitionObject.SetActive(false);
				status = Status.TransitionFinish;
				
				GameObject sceneUI = SingletonMono<Torravan.SceneManager>.instance.GetNowSceneUI();
				if (sceneUI != null) {
					// DontRequireReceiver lets the broadcast pass objects that have no
					// OnTransitionOutFinish handler without an error.
					sceneUI.BroadcastMessage ("OnTransitionOutFinish", this, SendMessageOptions.DontRequireReceiver);
				}
			}
			break;
		case Status.TransitionFinish:
			break;
		}
		
		AnimUpdate();
	}
	
	public override void StartTransition()
	{
		if (isFirst)
		{
			status = Status.TransitionLoop;
			PlayAnim("TransitionPanelStay");
			isFirst = false;
		}
		else
		{
			PlayAnim("TransitionPanelIn");
			status = Status.TransitionIn;
		}
	}
	
	public override void FinishInitScene()
	{
		// Out starts only from Loop, so a call made during In is ignored.
		if (status != Status.TransitionLoop)
		{
			return;
		}
		
		PlayAnim("TransitionPanelOut");
		status = Status.TransitionOut;
	}
	
	bool IsFinished(Animator animator, string stateName)
	{
		AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);

		return (info.IsName(stateName) && 1.0f <= info.normalizedTime);
	}

	public override void PlayLoadingAnimation() {
	}
}
