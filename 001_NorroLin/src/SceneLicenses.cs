/*
 * Shows the startup background, then finishes on the first mouse-button release or once the timer
 * created in InitScene compares equal to null, and moves to whatever scene MenuFlow names as
 * following the licenses scene.
 */
using UnityEngine;
using Torravan;
using Menu;

public class SceneLicenses : SceneTop<SceneLicenses>
{
	private Step step;
	private Timer timer;
	
	private enum Step
	{
		Init,
		Wait,
		End,
	}

	// Initialize
	public override void Start()
	{
		base.Start();
	}
	
	// Update is called once per frame
	public override void Update()
	{
		base.Update();
	}

	protected override void InitScene()
	{
		timer = Timer.Create(gameObject, 2f, true);
		SingletonMono<MenuBG>.instance.ShowBackground("Texture/BG_StartUp.png", false);
	}

	protected override bool UpdateScene()
	{
		if (Input.GetMouseButtonUp(0))
		{
			isFinish = true;
		}
		else if (timer == null)
		{
			isFinish = true;
		}

		if (isFinish)
		{
			// The next scene is resolved only once, when finishing.
			nextSceneName = MenuFlow.GetNextScene(SceneManager.SceneName.Licenses);
		}

		return isFinish;
	}

	protected override void FinishScene()
	{
		SingletonMono<SceneManager>.instance.ChangeScene(nextSceneName, true);
	}
}
