/*
 * Controls the match settings scene. It prepares the league setting UI and plays the loading
 * animation. Start-up counts as finished once the team deck widget has loaded. The scene moves on
 * when ChangeScene records the next scene.
 */
using RendaLor;
using Torravan;

public class SceneMatchSetting : SceneTop<SceneMatchSetting>
{
	// ------------------------------------------------------------------
	// public method

	public override void Start()
	{
		base.Start();
	}

	public override void Update()
	{
		base.Update();
	}

	// ------------------------------------------------------------------
	// private method

	protected override void InitScene()
	{
        // UI初期化
        var ui = SceneManager.instance.GetNowSceneUI();
        matchQuestLeagueSettingScript = ui.transform.FindChild("MatchQuestLeagueSetting").GetComponent<MatchQuestLeagueSetting>();
        matchQuestLeagueSettingScript.PreparePageIn();

		TransitionManager.instance.PlayLoadingAnimation();
	}

    protected override bool IsFinishInitScene()
    {
        // UI全て完了判定
        return matchQuestLeagueSettingScript.widgetTeamDeck.IsWidgetLoaded;
    }

	protected override bool UpdateScene()
	{
		switch(step) {
		case Step.Init:
			break;

		case Step.Update:
			break;

		case Step.End:

			break;
		}

		// Becomes true only through ChangeScene; none of the step cases change anything.
		return isFinish;
	}

	protected override void FinishScene()
	{
		SceneManager.instance.ChangeScene(nextSceneName, true);
	}

	public void ChangeScene(SceneManager.SceneName next)
	{
		// The name is stored before isFinish is set, so FinishScene uses the scene given by the
		// latest call.
		nextSceneName = next;
		isFinish      = true;
	}

	// ------------------------------------------------------------------
	// field

	enum Step
	{
		Init,
		Update,
		End,
	}
	Step step;
    RendaLor.MatchQuestLeagueSetting matchQuestLeagueSettingScript;
}
