/*
 * Runs the standalone player list scene. InitScene builds the title bar, background, header and a
 * footer with back and next buttons. It then sets up the shared PlayerListWindow singleton with
 * single-tap mode, status icons and a button callback. The scene counts as ready once the window
 * reports its player items loaded. The button handlers set isFinish and nextSceneName. UpdateScene
 * returns isFinish, and FinishScene then changes to the chosen scene.
 */
using UnityEngine;
using Menu;
using Torravan;


public class ScenePlayerList : SceneTop<ScenePlayerList>
{
	private PlayerListWindow playerListWindow;

    private GameObject mainUI;

    protected override void InitScene()
	{

        mainUI = SceneManager.instance.GetNowSceneUI();
        playerListWindow = SingletonMono<PlayerListWindow>.instance;

        WidgetCommonTitleBar.Create(mainUI, "Icons_Player", SingletonMono<LocalizationProxy>.instance.GetKey("Playerlist.title"));
        
        SingletonMono<MenuBG>.instance.ShowBackground("Init/SingleFiles/BG/BG_Common03.png", false);
        Header.MenuHeader.ShowInGameObject(mainUI, false);
		// The tap mode is set on the singleton before InitVisuals runs further down.
		playerListWindow.tapMode = PlayerListWindow.TapMode.SINGLE_TAP;
		
		WidgetCommonFooter.Options options = new WidgetCommonFooter.Options();
		options.backButtonPressed = OnBackButtonPressed;
		options.nextButtonPressed = OnOkButtonPressed;
        options.nextButtonLabel = SingletonMono<LocalizationProxy>.instance.GetKey("Playerlist.GotoTransferButton");
		options.backType = WidgetCommonFooter.BackType.Middle;
		WidgetCommonFooter.Create(mainUI, options);
		
		PlayerItemSpecialIconSetup setup = new PlayerItemSpecialIconSetup();
		setup.isNew = true;
		setup.isStatusInTeam = true;
		setup.isStatusChallenge = true;
		setup.boostStatus = PlayerItemEnums.BoostStatus.ENABLED;
		
		playerListWindow.InitVisuals(SceneManager.instance.GetNowSceneName());
		playerListWindow.IconSetup = setup;
		playerListWindow.SetPlayerWindowCallback(PlayerWindowButtonPressed);
	}
	
	protected override bool UpdateScene()
	{
		return isFinish;
	}
	
	protected override bool IsFinishInitScene()
	{
        return playerListWindow.isPlayerItemsLoaded;
	}
	
	#region Responses
	private void PlayerWindowButtonPressed(WidgetTeamPlayerWindow.ButtonType buttonType, BasePlayerItem playerItem)
	{
		// Only the TRAINING button is handled: it hands the player's inventory id to the training
		// proxy and leaves for PlayerTraining. Any other button type leaves the scene as it is.
		switch(buttonType)
		{
		
		case WidgetTeamPlayerWindow.ButtonType.TRAINING:
			SingletonMono<TrainingProxy>.instance.SetTrainingPlayerAndShowImmediately(playerItem.player.inventoryId);
			isFinish = true;
			nextSceneName = SceneManager.SceneName.PlayerTraining;
			break;
		}
	}
	
	private void OnBackButtonPressed(object param)
	{
		// Going back sets the menu page to HomeTop and rolls the scene stack back to Home before
		// finishing.
		MenuFlow.NextPageName = MenuFlow.PageName.HomeTop;
		nextSceneName = SceneManager.SceneName.Home;
		SceneManager.instance.RollbackScene(nextSceneName);
		isFinish = true;
	}

    private void OnOkButtonPressed(object param)
    {
        // The next button leaves for TransferMain without a rollback.
        nextSceneName = SceneManager.SceneName.TransferMain;
        isFinish = true;
	}
    #endregion

    protected override void FinishScene()
    {
        SceneManager.instance.ChangeScene(nextSceneName, true);
    }
}
