/*
 * Runs the player transfer screen. It fills the shared player list in checking mode with local
 * players, blocks deck members and the current challenge player, and copies each tap's checked set
 * into TransferProxy to update the TP total and the Next button. Next opens a Yes/No confirmation
 * whose Yes runs the transfer. TransferProxy's completion callback then rebuilds the list and,
 * when bonus items came back, opens a dialog that lays them out in rows of five. Back clears the
 * proxy's list and leaves for the player list scene by setting isFinish, which UpdateScene reports
 * and FinishScene acts on.
 */
using UnityEngine;
using System.Collections.Generic;
using FOX3api;
using Menu;

using Torravan;
using PathologicalGames;

public class SceneTransferMain : SceneTop<SceneTransferMain> {
	/// <summary>
	/// Items per row in the bonus dialog; OnBonusDialogInit splits the bonus id list into rows of
	/// this size.
	/// </summary>
	private const int MAX_ITEMS_ROW = 5;
	/// <summary>
	/// Static because the static OnBonusDialogInit sets it; RepositionTable reads it later, so the
	/// dialog's init callback must have run before that scheduled call.
	/// </summary>
	[System.NonSerialized] public static UITable uiTable;

	private PlayerListWindow playerListScript;
	/// <summary>
	/// Shared by the confirmation dialog and ShowDialog; the button handlers close whichever dialog
	/// was created last.
	/// </summary>
	private static NormalDialog dialog;
	UIButton nextButton;
	/// <summary>
	/// Holds the bonus dialog returned in TransferSuccess so RepositionTable can refresh its scroll
	/// bar.
	/// </summary>
	private ListDialog listDialog;
	private static Dictionary<string, int> pf;

	public override void Awake() {
		base.Awake ();
	}
	
	public override void Start() {
		base.Start();
	}

	public override void Update() {
		base.Update();
	}
	
	protected override void InitScene() {
		InitVisuals();
	}

	private void InitVisuals() {
		SingletonMono<MenuBG>.instance.ShowBackground ("Init/SingleFiles/BG/BG_Common03.png", true);
		
		GameObject content = SingletonMono<SceneManager>.instance.GetNowSceneUI();
		
		// PlayerTapAction acts only in CHECKING mode, so this setting is what lets taps update the
		// transfer selection.
		playerListScript = SingletonMono<PlayerListWindow>.instance;
		playerListScript.tapMode = PlayerListWindow.TapMode.CHECKING;
		PlayerListWindow.SetPlayersOnList (SingletonMono<PlayerProxy>.instance.GetLocalPlayers(true), false);
		playerListScript.InitVisuals (SceneManager.SceneName.TransferMain);

		// Deck and challenge players are disabled before the tap callback is attached, and again
		// in TransferSuccess after the list is rebuilt.
		DisableDeckAndChallengePlayers();
		playerListScript.tapActionCallback = PlayerTapAction;

		// TP starts at zero; PlayerTapAction replaces it with TransferProxy's total as players are
		// checked.
		playerListScript.SetTPValue (0, true);
		playerListScript.GetInfoHeader ().gameObject.SetActive (true);
		
		playerListScript.IconSetup = new PlayerItemSpecialIconSetup { isNew = true, isStatusInTeam = true, isStatusChallenge = true, hasKadai = true};
		
		// Restores any selection already stored in TransferProxy; ButtonBack clears that store
		// with ResetPlayersList.
		PlayerListWindow.SetCheckedPlayers(SingletonMono<TransferProxy>.instance.GetPlayersToTransfer());
		
		WidgetCommonFooter.Options footerOptions = new WidgetCommonFooter.Options();
		footerOptions.backButtonPressed = WidgetButtonPressed;
		// Back and Next share one handler, which tells them apart by the pressed GameObject's
		// name.
		footerOptions.nextButtonPressed = WidgetButtonPressed;
		footerOptions.middleButtonPressed = UnckeckButtonPressed;
		footerOptions.middleButtonLabel = SingletonMono<LocalizationProxy>.instance.GetKey("Playerlist.Uncheck");
		footerOptions.nextButtonLabel = SingletonMono<LocalizationProxy>.instance.GetKey("Transfer.DoTransfer");
		footerOptions.backType = WidgetCommonFooter.BackType.Middle;
		footerOptions.soundLabelMiddle = SoundLabel.SEEvent.SelectClear;
		WidgetCommonFooter footer = WidgetCommonFooter.Create(content, footerOptions);
		nextButton = footer.NextButton.transform.Find ("Button").GetComponent<UIButton> (); 
		// Next starts disabled. Only PlayerTapAction enables it, when at least one player is
		// checked, and the uncheck button disables it again.
		nextButton.isEnabled = false;
		
		Header.MenuHeader header = Header.MenuHeader.ShowInGameObject(content, false);
		header.SetPointMode(Header.MenuHeader.PointMode.Training);
		
		WidgetCommonTitleBar.Create(playerListScript.gameObject, "Icons_Transfer", SingletonMono<LocalizationProxy>.instance.GetKey("TransferScreen.Title"));
		
		// TransferSuccess runs when TransferProxy reports a finished transfer; the transfer itself
		// is started by OnOkButtonClicked.
		SingletonMono<TransferProxy>.instance.SetCompleteCallback(this.TransferSuccess);
	}

	/// <summary>
	/// Leaves the same state as a fresh screen: no checks, zero TP and Next disabled.
	/// </summary>
	private void UnckeckButtonPressed(object param) { 
		playerListScript.UncheckAllPlayers();
		playerListScript.SetTPValue (0, true);
		nextButton.isEnabled = false;
	}
	
	private void WidgetButtonPressed(object param) {
		// The param must be the pressed button's GameObject; its name is matched against
		// ButtonBack and ButtonOk, and any other name is ignored.
		switch ((param as GameObject).name) {
		case "ButtonBack":
			// Clears the stored selection so the next visit restores none, then marks the scene
			// finished with the player list as its target.
			SingletonMono<TransferProxy>.instance.ResetPlayersList ();
			nextSceneName = SceneManager.SceneName.PlayerList;
			isFinish = true;
			SingletonMono<SceneManager>.instance.RollbackScene (nextSceneName);
			break;
		case "ButtonOk":
			// Only the confirmation is shown here; the transfer runs from OnOkButtonClicked.
			ShowTransferConfirmationDialog (OnOkButtonClicked, OnCancelButtonClicked);
			break;
		default:
			break;
		}
	}
	
	private void TransferSuccess(HttpCommand cmd, BaseDto dto) {
		// The bonus dialog opens only when the transfer returned at least one bonus item id; a
		// null list counts as none.
		if (SingletonMono<TransferProxy>.instance.GetBonusItemsIds() != null && SingletonMono<TransferProxy>.instance.GetBonusItemsIds().Count > 0) {
			listDialog = ShowBonusDialog(this, "RepositionTable");
		}
		
		// Reloads the list from PlayerProxy, then resets TP, the disabled players and the checked
		// set as at screen start.
		playerListScript.RecreatePlayerList(SingletonMono<PlayerProxy>.instance.GetLocalPlayers(true), false);
		playerListScript.SetTPValue (0, true);
		DisableDeckAndChallengePlayers();
		PlayerListWindow.SetCheckedPlayers(new Player[] {});
	}
	
	/// <summary>
	/// Deck members and the current challenge player can't be traded.
	/// </summary>
	private void DisableDeckAndChallengePlayers() {
		// The new list copies the deck players, so adding the challenge player leaves
		// PlayerProxy's collection as it was; a null challenge player is skipped.
		List<Player> disabledPlayers = new List<Player>(SingletonMono<PlayerProxy>.instance.GetLocalPlayersInDecks());
		Player challengePlayer = SingletonMono<ChallengeProxy>.instance.GetCurrentChallengePlayer();
		if (challengePlayer != null) {
			disabledPlayers.Add (challengePlayer);
		}
		playerListScript.DisablePlayers(disabledPlayers);
	}
	
	/// <summary>
	/// Called by name through Invoke from ShowBonusDialog. It shows the table that
	/// OnBonusDialogInit hid, updates the scroll bar of the dialog stored by TransferSuccess, and
	/// repositions the rows.
	/// </summary>
	private void RepositionTable() {
		uiTable.gameObject.SetActive(true);
		listDialog.UpdateScrollBar();
		uiTable.repositionNow = true;
		uiTable.Reposition();
	}
	
	/// <summary>
	/// Picks the next scene from the list window's button: back clears the stored selection and
	/// goes Home, ok goes to TransferConfirm. Any button ends the scene.
	/// </summary>
	private void PlayerListButtonPressed(PlayerListWindow.ButtonName buttonName) {
		switch (buttonName) {
		case PlayerListWindow.ButtonName.backButton:
			SingletonMono<TransferProxy>.instance.ResetPlayersList ();
			nextSceneName = SceneManager.SceneName.Home;
			break;
		case PlayerListWindow.ButtonName.okButton:
			nextSceneName = SceneManager.SceneName.TransferConfirm;
			break;
		default: 
			break;
		} 
		isFinish = true;
	} 
	
	private void PlayerTapAction(PlayerListWindow.TapMode mode) {
		switch (mode) {
		case PlayerListWindow.TapMode.CHECKING:
			// Copies the checked players into an array and stores it in TransferProxy, so the TP
			// total and the confirmation text follow the current taps.
			Player[] playersToTransfer = new Player[PlayerListWindow.playersChecked.Count];
			PlayerListWindow.playersChecked.CopyTo(playersToTransfer);
			SingletonMono<TransferProxy>.instance.SetPlayersToTransfer (playersToTransfer);
			playerListScript.SetTPValue (SingletonMono<TransferProxy>.instance.GetTotalTP(), false);
			nextButton.isEnabled = (PlayerListWindow.playersChecked.Count > 0); 
			break;
		} 
	}

	/// <summary>
	/// Builds a one-button notice whose OK closes the current dialog through OnCancelButtonClicked,
	/// and draws it at depth 35.
	/// </summary>
	private void ShowDialog(string title, string text, DialogBase.ButtonType type) {
		NormalDialog.InitParam param = null;
		if (type == DialogBase.ButtonType.One) {
			param = NormalDialog.InitParam.Create(DialogBase.ButtonType.One,
			                                      DialogBase.InitParam.defaultSize,
			                                      title,
			                                      text,
			                                      string.Empty,
			                                      SingletonMono<LocalizationProxy>.instance.GetKey("Common.Ok"),
			                                      string.Empty,
			                                      OnCancelButtonClicked);
		} 
		dialog = NormalDialog.Create(SingletonMono<SceneManager>.instance.GetNowSceneUI(), param, false);
		dialog.SetDialogDepth (35);
	}

	public static void ShowTransferConfirmationDialog (SimpleButtonBase.buttonCallBack yesButton, SimpleButtonBase.buttonCallBack noButton) {
		// Each warning is empty unless TransferProxy flags such players; the second starts with a
		// newline so both can stand on separate lines.
		string warning1 = SingletonMono<TransferProxy>.instance.HasRelevantPlayers() ? SingletonMono<LocalizationProxy>.instance.GetKey("Transfer.YouHaveHighRarityPlayers", new string[]{PlayerProxy.WARNING_RARITY_LEVEL.ToString()}) : string.Empty;
		string warning2 = SingletonMono<TransferProxy>.instance.HasHighRarityKadai() ? "\n" + SingletonMono<LocalizationProxy>.instance.GetKey("Transfer.HasHighRarityKadai", new string[]{EvolutionProxy.WARNING_KADAI_RARITY_LEVEL.ToString()}) : string.Empty;
		string title = SingletonMono<LocalizationProxy>.instance.GetKey("Transfer.ImportantPlayers");
		// The localized message takes four values in order: the player count, the total TP, the
		// joined warnings and the closing question.
		string message = SingletonMono<LocalizationProxy>.instance.GetKey ("Transfer.TransferingPlayersAndPoints", new string[]{
			SingletonMono<TransferProxy>.instance.GetPlayersToTransfer ().Length.ToString(),
			SingletonMono<TransferProxy>.instance.GetTotalTP ().ToString (),
			warning1 + warning2,
			SingletonMono<LocalizationProxy>.instance.GetKey("Transfer.AreYouSureToTransfer"),
		}
	);
		// The two buttons are labelled No and Yes, and their callbacks go in yes-then-no order;
		// the result is kept in the static dialog so the handlers can close it.
		NormalDialog.InitParam param = NormalDialog.InitParam.Create(DialogBase.ButtonType.Two,
		                                      DialogBase.InitParam.defaultSize,
		                                      title,
		                                      message,
		                                      SingletonMono<LocalizationProxy>.instance.GetKey("Common.No"),
		                                      string.Empty,
		                                      SingletonMono<LocalizationProxy>.instance.GetKey("Common.Yes"),
		                                      yesButton,
		                                      noButton);		
		dialog = NormalDialog.Create(SingletonMono<SceneManager>.instance.GetNowSceneUI(), param, false);
	}

	private void OnOkButtonClicked (object param) {
		// Starts the transfer before closing the dialog; its completion arrives later through
		// TransferSuccess.
		SingletonMono<TransferProxy>.instance.ExecuteTransfer ();
		dialog.Close();
	}
	
	private void OnCancelButtonClicked(object param) {
		dialog.Close();
	}
	
  protected override bool IsFinishInitScene()
  {
   // Scene setup counts as done only once the player list window exists and reports its items
   // loaded.
   return playerListScript != null && playerListScript.isPlayerItemsLoaded;
  }
	
  protected override bool UpdateScene()
  {
   // isFinish is set by the back button and by PlayerListButtonPressed.
   return isFinish;
  }
	
  protected override void FinishScene()
  {
   // Hides the background set in InitVisuals, then changes to the scene chosen when isFinish was
   // set.
   SingletonMono<MenuBG>.instance.Hide(true);
   SingletonMono<SceneManager>.instance.ChangeScene(nextSceneName, true);
  }
  
  /// <summary>
  /// Creates the one-button bonus dialog on the calling script's GameObject and schedules
  /// methodName on that script through Invoke. The delay in seconds is the dialog animator's speed
  /// value. OnBonusDialogInit fills the dialog and OnBonusDialogPressed closes it.
  /// </summary>
  public static ListDialog ShowBonusDialog(MonoBehaviour invokingScript, string methodName) {
  	
  	ListDialog.InitParam listDialogInitParam = ListDialog.InitParam.Create(DialogBase.ButtonType.One,
	                                 ListDialog.InitParam.defaultSize,
	                                 SingletonMono<LocalizationProxy>.instance.GetKey("Bonus.BonusTitle"),
	                                 SingletonMono<LocalizationProxy>.instance.GetKey("Bonus.BonusMessage"),
	                                 SingletonMono<LocalizationProxy>.instance.GetKey("Common.No"),
	                                 SingletonMono<LocalizationProxy>.instance.GetKey("Common.Ok"),
	                                 SingletonMono<LocalizationProxy>.instance.GetKey("Common.Yes"),
	                                 OnBonusDialogPressed,
	                                 OnBonusDialogInit,
	                                 "Normal");
    ListDialog listDialog =  ListDialog.Create (invokingScript.gameObject, listDialogInitParam);
	invokingScript.Invoke(methodName, listDialog.DialogAnimator.speed);
	return listDialog;
  }
  
  private static void OnBonusDialogPressed(object param) {
	DialogBase.CurrentClose();
  }
  
  private static void OnBonusDialogInit(object param) {
  	GameObject parent = (GameObject)param;
  	// Walks the fixed child path Dialog/Scroll/ScrollView/Table of the dialog's GameObject; the
  	// table found there becomes the parent of the item rows.
  	Transform bg = parent.transform.FindChild("Dialog/Scroll");
	Transform scrollView = bg.FindChild("ScrollView");
	
	Transform table = scrollView.FindChild("Table");
    GameObject parentForItems = table.gameObject;
    uiTable = parentForItems.GetComponent<UITable>();
    
    List<int> idToDisplay = SingletonMono<TransferProxy>.instance.GetBonusItemsIds();
    // The item count of the last, partial row; e.g. 12 items give 2 here and 3 rows.
    int lastRowCount = idToDisplay.Count % MAX_ITEMS_ROW;
	// When the count divides evenly there is no partial row: 10 items give 0 above and 2 full
	// rows, and an empty list gives no rows.
	int rows = lastRowCount > 0 ? idToDisplay.Count / MAX_ITEMS_ROW + 1 : idToDisplay.Count / MAX_ITEMS_ROW;
	
	for (int i = 0; i < rows; i++) {
	    // Only the last index passes i > rows - 2. With 7 items, rows is 2: i = 0 takes 5 ids from
	    // index 0, and i = 1 takes 2 from index 5.
	    int currentRowLength = (i > rows - 2 && lastRowCount > 0) ? lastRowCount : MAX_ITEMS_ROW;
	    List<int> itemsList = idToDisplay.GetRange(i * MAX_ITEMS_ROW, currentRowLength);
	    WidgetItemRowForList.Options itemsRowOptions = new WidgetItemRowForList.Options {
            itemsId = itemsList,
            type = WidgetItemRowForList.RowType.BIG,
        };
		
		WidgetItemRowForList itemsRow = WidgetItemRowForList.Create(parentForItems, itemsRowOptions);
		itemsRow.AddDragScrollView();
		itemsRow.gameObject.name = "WidgetItemRowForList" + (i + MAX_ITEMS_ROW * 2);
		
		uiTable.Reposition();
	}
	
	// The table is hidden once it is filled; RepositionTable shows it again after the scheduled
	// delay.
	uiTable.gameObject.SetActive(false);
  }
}
