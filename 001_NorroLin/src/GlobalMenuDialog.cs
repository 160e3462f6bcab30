/*
 * Shows a global navigation menu on top of the current scene and sends the player to the chosen
 * scene once it closes. Create builds the dialog from a prefab only when no singleton instance
 * exists, and wires each named child button to OnClickButton. OnClickButton records the pressed
 * Buttons value and starts the out animation. Update runs a Step state machine each frame: it
 * waits for the in animation, freezes it, polls the back key, waits for the out animation, then
 * calls OnClose. OnClose maps the recorded button to a scene, and ChangeScene asks the current
 * scene's component to jump there through reflection.
 */
using UnityEngine;
using System;
using Torravan;
using System.Collections.Generic;

public class GlobalMenuDialog : SingletonMono<GlobalMenuDialog>
{

	/// <summary>
	/// Frame-by-frame phases run by Update. Each phase only moves forward, and Ended is a terminal
	/// no-op, so OnClose and the Destroy calls run once.
	/// </summary>
	private enum Step
	{
		Init,
		DialogIn,
		Update,
		DialogOut,
		End,
		Ended,
	}
	
	/// <summary>
	/// Keys of buttonList and the value handed back as the click parameter. Menu_X_Y matches the
	/// child path "X/Y" under the Dialog transform.
	/// </summary>
	private enum Buttons
	{
		Home,
		Close,
		Menu_1_0,
		Menu_1_1,
		Menu_1_2,
		Menu_1_3,
		Menu_2_0,
		Menu_2_1,
		Menu_2_2,
		Menu_3_0,
		Menu_3_1,
		Menu_3_2,
		Menu_3_3,
		Menu_4_0,
		Menu_4_1,
		Menu_4_2,
	}
	
	/// <summary>
	/// Scenes for which DefaultEnabled reports true; only membership is checked, so order does not
	/// matter.
	/// </summary>
	private static SceneManager.SceneName[] enableSceneList = {
		SceneManager.SceneName.EventList,
		SceneManager.SceneName.EventStageSelect,
		SceneManager.SceneName.Friend,
		SceneManager.SceneName.FriendDeck,
		SceneManager.SceneName.FriendSearch,
		SceneManager.SceneName.Home,
		SceneManager.SceneName.HomeOtherMenu,
		SceneManager.SceneName.HomeSerialCode,
		SceneManager.SceneName.HomeOption,
		SceneManager.SceneName.KadaiHeadCoach,
		SceneManager.SceneName.KadaiPlayer,
		SceneManager.SceneName.MatchTop,
		SceneManager.SceneName.PlayerTraining,
		SceneManager.SceneName.PlayerEvolution,
		SceneManager.SceneName.PlayerRebirth,
		SceneManager.SceneName.PlayerList,
		SceneManager.SceneName.PresentBox,
		SceneManager.SceneName.ShopCoin,
		SceneManager.SceneName.ShopGacha,
		SceneManager.SceneName.ShopGachaDetail,
		SceneManager.SceneName.ShopGachaFree,
		SceneManager.SceneName.TeamDeck,
	};
	
	
	// name of children transform
	static Dictionary<Buttons, string> buttonList = new Dictionary<Buttons, string>
	{
		{ Buttons.Home, "HomeBtn" },
		{ Buttons.Close, "CloseBtn" },
		{ Buttons.Menu_1_0, "1/0" },
		{ Buttons.Menu_1_1, "1/1" },
		{ Buttons.Menu_1_2, "1/2" },
		{ Buttons.Menu_1_3, "1/3" },
		{ Buttons.Menu_2_0, "2/0" },
		{ Buttons.Menu_2_1, "2/1" },
		{ Buttons.Menu_2_2, "2/2" },
		{ Buttons.Menu_3_0, "3/0" },
		{ Buttons.Menu_3_1, "3/1" },
		{ Buttons.Menu_3_2, "3/2" },
		{ Buttons.Menu_3_3, "3/3" },
		{ Buttons.Menu_4_0, "4/0" },
		{ Buttons.Menu_4_1, "4/1" },
		{ Buttons.Menu_4_2, "4/2" },
	};
	
	/// <summary>
	/// Current phase; it starts at Init because that is the default enum value.
	/// </summary>
	Step step;
	/// <summary>
	/// Instantiated prefab root, destroyed in the End phase.
	/// </summary>
	GameObject dialog;
	/// <summary>
	/// Animator on the Dialog child; it and backAnimator must both finish before a phase change.
	/// </summary>
	Animator dialogAnimator;
	Animator backAnimator;
	/// <summary>
	/// Button last passed to OnClickButton; OnClose reads it to choose the destination.
	/// </summary>
	Buttons result;
	
	public static bool DefaultEnabled()
	{
		// Array.IndexOf returns -1 for a scene not in the list, which gives false.
		return(Array.IndexOf(enableSceneList, SceneManager.instance.GetNowSceneName()) >= 0);
	}

	public static GlobalMenuDialog Create(GameObject go)
	{
		// A second Create reuses the first dialog and ignores the GameObject it is given.
		if(instance != null)
		{
			return instance;
		}
		GlobalMenuDialog f = go.AddComponent<GlobalMenuDialog>();
		f.Init();
		return f;
	}
	
	public static void CloseCurrent()
	{
		if(instance == null)
		{
			return;
		}
		// Behaves like pressing Close, so it only starts closing while the dialog is in the Update
		// phase.
		instance.OnClickButton(Buttons.Close);
	}

	void Init()
	{
		GameObject SceneUI = SceneManager.instance.GetNowSceneUI();
		GameObject prefab = BundleResource.Load<GameObject>("Common/Dialog/GlobalMenuDialog.prefab");
		dialog = NGUITools.AddChild(SceneUI, prefab);
		UIPanel panel = dialog.GetComponent<UIPanel>();
		// Depth 101 puts this panel above scene UI panels with lower depth.
		panel.depth = 101;
		Transform tr = dialog.transform.FindChild("Dialog");
		dialogAnimator = tr.gameObject.GetComponent<Animator>();
		Transform btnBack = dialog.transform.FindChild("Back");
		backAnimator = btnBack.gameObject.GetComponent<Animator>();
		
		foreach(KeyValuePair<Buttons, string> pair in buttonList)
		{
			Buttons b = pair.Key;
			string s = pair.Value;
			// Each path is resolved under the Dialog transform, not the prefab root, so "1/0"
			// means Dialog/1/0.
			Transform t = tr.FindChild(s);
			// The enum key becomes the callback parameter, so one handler serves every button.
			SimpleSpriteButton btn = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(t.gameObject, OnClickButton, b);
		}
	}

	void OnClickButton(object param)
	{
		// The boxed Buttons value is unboxed through int and stored before the phase check.
		result = (Buttons)(int)param;
		// Presses during the in or out animation do not restart closing.
		if(step == Step.Update)
		{
			if(dialog != null)
			{
				if(dialogAnimator != null && backAnimator != null)
				{
					dialogAnimator.Play("NormalDialogOut");
					backAnimator.Play("NormalDialogBackOut");
					// Speed is reset to 1 because the DialogIn phase froze both animators at speed
					// 0.
					dialogAnimator.speed = 1;
					backAnimator.speed = 1;
				}
				step = Step.DialogOut;
			}
			else
			{
				// Without a dialog object there is nothing to animate, so closing skips straight
				// to End.
				step = Step.End;
			}
		}
	}
	
	/// <summary>
	/// Example: on Home, picking TeamDeck builds "SceneHome", fetches that component from the scene
	/// object and invokes its public JumpScene with TeamDeck. Without force, picking the scene
	/// already shown returns early.
	/// </summary>
	void ChangeScene(SceneManager.SceneName nextSceneName, bool force = false)
	{
		SceneManager.SceneName sceneName = SceneManager.instance.GetNowSceneName();
		if(!force && sceneName == nextSceneName)
		{
			return;
		}
		
		GameObject go = SceneManager.instance.GetNowSceneGameObject();
		string s = "Scene" + sceneName.ToString();
		Component c = go.GetComponent(s);
		// The class is resolved by the same string that was used for the component lookup.
		Type type = Type.GetType(s);
		var method = type.GetMethod("JumpScene");
		object[] args = { nextSceneName };
		method.Invoke(c, args);
	}
	
	void OnClose()
	{
		// Runs once, from the End phase, after the out animation. Close and Menu_1_2 lead nowhere.
		switch(result)
		{
			case Buttons.Home:
				ChangeScene(SceneManager.SceneName.Home);
				break;
				
			case Buttons.Close:
				break;

			case Buttons.Menu_1_0:
			{
				// Reload is forced only when the match type changes. For example, sitting on
				// MatchTop in Exhibition and choosing Menu_1_0 re-enters MatchTop as QuestLeague,
				// while the same type already set returns early.
				bool bReload = (MatchProxy.instance.matchType != MatchProxy.MatchTypes.QuestLeague);
				MatchProxy.instance.matchType = MatchProxy.MatchTypes.QuestLeague;
				ChangeScene(SceneManager.SceneName.MatchTop, bReload);
				break;
			}
				
			case Buttons.Menu_1_1:
			{
				bool bReload = (MatchProxy.instance.matchType != MatchProxy.MatchTypes.Exhibition);
				MatchProxy.instance.matchType = MatchProxy.MatchTypes.Exhibition;
				ChangeScene(SceneManager.SceneName.MatchTop, bReload);
				break;
			}
				
			case Buttons.Menu_1_2:
				break;
				
			case Buttons.Menu_1_3:
				ChangeScene(SceneManager.SceneName.EventList);
				break;
				
			case Buttons.Menu_2_0:
				ChangeScene(SceneManager.SceneName.TeamDeck);
				break;
				
			case Buttons.Menu_2_1:
				ChangeScene(SceneManager.SceneName.KadaiHeadCoach);
				break;
				
			case Buttons.Menu_2_2:
				ChangeScene(SceneManager.SceneName.KadaiPlayer);
				break;
				
			case Buttons.Menu_3_0:
				ChangeScene(SceneManager.SceneName.PlayerTraining);
				break;
				
			case Buttons.Menu_3_1:
				ChangeScene(SceneManager.SceneName.PlayerEvolution);
				break;
				
			case Buttons.Menu_3_2:
				ChangeScene(SceneManager.SceneName.PlayerRebirth);
				break;
				
			case Buttons.Menu_3_3:
				// The player list is filled before the jump to PlayerList.
				PlayerListWindow.SetPlayersOnList(PlayerProxy.instance.GetLocalPlayers(true), false);
				ChangeScene(SceneManager.SceneName.PlayerList);
				break;
				
			case Buttons.Menu_4_0:
				ChangeScene(SceneManager.SceneName.ShopGacha);
				break;

			case Buttons.Menu_4_1:
			{
				// Menu_4_1 and Menu_4_2 both open ShopCoin and differ only by shop mode, so a mode
				// change forces the jump even when ShopCoin is current.
				bool bReload = (ShopProxy.instance.mode != ShopProxy.Mode.Coin);
				ShopProxy.instance.mode = ShopProxy.Mode.Coin;
				ChangeScene(SceneManager.SceneName.ShopCoin, bReload);
				break;
			}
				
			case Buttons.Menu_4_2:
			{
				bool bReload = (ShopProxy.instance.mode != ShopProxy.Mode.PointExchange);
				ShopProxy.instance.mode = ShopProxy.Mode.PointExchange;
				ChangeScene(SceneManager.SceneName.ShopCoin, bReload);
				break;
			}
		}
	}

	void Update()
	{
		switch(step)
		{
		case Step.Init:
			// Waits one frame before the in animation is checked.
			step = Step.DialogIn;
			break;
			
		case Step.DialogIn:
			if(dialogAnimator != null && backAnimator != null)
			{
				AnimatorStateInfo stateInfo = dialogAnimator.GetCurrentAnimatorStateInfo(0), backStateInfo = backAnimator.GetCurrentAnimatorStateInfo(0);
				// Both layer-0 states must reach normalized time 1, the end of a non-looping clip,
				// before moving on.
				if(stateInfo.normalizedTime >= 1.0f && backStateInfo.normalizedTime >= 1.0f)
				{
					// Replaying at time 1 with speed 0 pins both animators on the last in frame
					// while the menu waits for input.
					dialogAnimator.Play("NormalDialogIn", 0, 1.0f);
					backAnimator.Play("NormalDialogBackIn", 0, 1.0f);
					dialogAnimator.speed = 0;
					backAnimator.speed = 0;
					step = Step.Update;
				}
			}
			break;

		case Step.Update:
			if(DetectBackKey.IsBackKey())
			{
				// The back key follows the same path as the Close button.
				OnClickButton(Buttons.Close);
			}
			break;			

		case Step.DialogOut:
			if(dialogAnimator != null && backAnimator != null)
			{
				AnimatorStateInfo stateInfo = dialogAnimator.GetCurrentAnimatorStateInfo(0), backStateInfo = backAnimator.GetCurrentAnimatorStateInfo(0);
				if(stateInfo.normalizedTime >= 1.0f && backStateInfo.normalizedTime >= 1.0f)
				{
					// Pins both animators on the last out frame so the hidden pose holds until
					// destruction.
					dialogAnimator.Play("NormalDialogOut", 0, 1.0f);
					backAnimator.Play("NormalDialogBackOut", 0, 1.0f);
					dialogAnimator.speed = 0;
					backAnimator.speed = 0;
					step = Step.End;
				}
			}
			break;

		case Step.End:
			// Ended is set before OnClose so later frames do nothing. The dialog object and this
			// component are then destroyed.
			step = Step.Ended;
			OnClose();
			Destroy(dialog);
			Destroy(this);
			break;

		case Step.Ended:
			break;
		}
	}
}
