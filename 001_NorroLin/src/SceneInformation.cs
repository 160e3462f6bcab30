using UnityEngine;
using Torravan;
using Menu;

/// <summary>
/// インフォメーションのシーン制御
/// </summary>
public class SceneInformation : SceneTop<SceneInformation> 
{
	/// <summary>
	/// ↓以下は必要に応じて使用してください
	/// </summary>
	
	// 内部で使用するもの
	private enum Step
	{
		Init,
		Wait,
		End
	}
	private Step step;
	private bool prepareCompleted;
    private bool oncePrepareCompleted;

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public SceneInformation () : base() 
	{
	}
	
	// Use this for initialization
	override public void Start()
    {
		base.Start();
	}
	
	// Update is called once per frame
	override public void Update() 
    {
        base.Update();
	}

    /// <summary>
    /// DLCの有無含めてデータが揃っているか確認する.
    /// </summary>
    /// <returns></returns>
    protected override bool IsFinishInitScene()
    {
        // The base scene loop polls this until it returns true; PrepScreen runs once, on the first
        // poll after InitScene has finished building the header, footer and background.
        if (prepareCompleted)
        {
            if( !oncePrepareCompleted )
            {
                PrepScreen();
                oncePrepareCompleted = true;
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// シーンの初期化時に実行する処理.
    /// </summary>
    protected override void InitScene()
    {
		// Both flags are reset so a re-entered scene prepares its screen again instead of reusing
		// the previous run's state.
		prepareCompleted = false;
        oncePrepareCompleted = false;

		GameObject ui = SingletonMono<SceneManager>.instance.GetNowSceneUI();
		
		//////////////////////////////////////////////////
		// ----- [UI] メニューヘッダー -----
		Header.MenuHeader.ShowInGameObject( ui, false );
		
		//////////////////////////////////////////////////
		// ----- [UI] フッター -----
		WidgetCommonFooter.Options footerOptions = new WidgetCommonFooter.Options();
		footerOptions.backButtonPressed = OnBackButtonPressed;
		WidgetCommonFooter.Create( ui, footerOptions );
		
		//////////////////////////////////////////////////
		// ----- [UI] BG -----
		SingletonMono<MenuBG>.instance.ShowBackground( "Init/SingleFiles/BG/BG_Common03.png", false );
		
		//////////////////////////////////////////////////
		// ----- 準備完了 -----
		prepareCompleted = true;
	}
    /// <summary>
    /// シーンの開始時に実行する処理.
    /// </summary>
    /// <returns>trueで終了.falseで処理が繰り返される.</returns>
    protected override bool UpdateScene()
    {
        // Stays false until ChangeScene sets isFinish, so the scene keeps running until the back
        // button or another caller asks to leave.
        return isFinish;
    }
    /// <summary>
	/// シーン破棄直前の処理.
	/// </summary>
	protected override void FinishScene () 
	{
		//////////////////////////////////////////////////
		// ----- [UI] BG -----
		if( nextSceneName == SceneManager.SceneName.Home )
		{
			//ホーム画面(はじめてホーム画面)の場合は Load済みのBG を Hide するだけ
			SingletonMono<MenuBG>.instance.Hide( true );
		}
		
		// Runs for every destination, not only Home; the Home branch above just hides the
		// background first.
		SingletonMono<SceneManager>.instance.ChangeScene(nextSceneName, true); 
	}

	//シーン仮切り替え.
	public void ChangeScene(SceneManager.SceneName next)
	{
		// Only records the target; the actual switch happens later in FinishScene once UpdateScene
		// reports true.
		nextSceneName = next;
		isFinish      = true;
	}
	
	/// <summary>
	/// [Private] インフォメーションからイベント取得
	/// </summary>
	private void PrepScreen()
	{
		GameObject ui = SingletonMono<SceneManager>.instance.GetNowSceneUI();

		// Assumes the current scene UI root carries an InformationCtrl; a missing component throws
		// here.
		InformationCtrl ctrl = ui.GetComponent<InformationCtrl>();
		ctrl.PrepScreen();
	}

	/// <summary>
	/// [Private] 戻るボタン
	/// </summary>
	private void OnBackButtonPressed( object param )
	{
		ChangeScene(SceneManager.SceneName.Home);
	}
}
