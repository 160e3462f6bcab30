/*
 * Shows a popup for one player with level, rarity and awakening count, plus footer buttons for
 * detail, training, captain or transfer. Only one window may be open at a time: the static
 * dialogOpened flag is set in Create and cleared in ExtendClose. The back action and most footer
 * buttons record a ButtonType, close the window and report that type with the player once closing
 * finishes. Transfer instead runs a confirmation and the transfer request in place, and reports
 * TRANSFER only after success. bPushSubButton blocks further presses until a flow ends or is
 * cancelled.
 */
using Torravan;
using FOX3api;

using UnityEngine;

public class WidgetTeamPlayerWindow : DialogBase
{
	UILabel awakeCount;
	GameObject detailBtn;
	GameObject trainingBtn;
	GameObject transferBtn;
	GameObject captainBtn;
	ListDialog listDialog;

	public enum ButtonType{
		CLOSE,
		DETAIL,
		TRAINING,
		CAPTAIN,
		TRANSFER
	}

	public delegate void ButtonPressed(ButtonType buttonType, BasePlayerItem playerItem);
	public struct Options{
		public BasePlayerItem playerItem;
		public ButtonPressed buttonPressed;
		public bool isSubstitutionMode;
		public bool isCaptain;
		public bool showTransferButton;
	}
	Options options;

	/// <summary>
	/// This flag stops a repeated back press from starting a second close, and no shown code resets
	/// it.
	/// </summary>
	bool isClickBacked = false;
	ButtonType pressedButtonType = ButtonType.CLOSE;

	public class InitParam : DialogBase.InitParam
	{
		public static InitParam Create()
		{
			var param = new InitParam();
			param.customPrefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneTeamDeck/WidgetTeamPlayerWindow.prefab");
			return param;
		}
	}

	static SimpleButtonBase.buttonCallBack oz;

	/// <summary>
	/// Set by any footer press and cleared when closing finishes or a transfer is cancelled or
	/// fails; while it is set, both footer and back presses are ignored.
	/// </summary>
	bool bPushSubButton = false;
	static bool dialogOpened = false;
	public static WidgetTeamPlayerWindow Create( GameObject go, Options options )
	{
		if (dialogOpened)
		{
			DebugUtils.LogWarning("An instance for WidgetTeamPlayerWindow is already opened. It can't be opened twice.");
			return null;
		}
        GlobalMenuDialog.CloseCurrent();
		var widget = go.TryAddComponent<WidgetTeamPlayerWindow>();
		widget.Init(options);

		dialogOpened = true;

		return widget;
	}

	void Init(Options options)
	{
		var param = InitParam.Create();
		param.callback = OnClickBack;
		// The base Init builds the dialog from the prefab and routes its back action to
		// OnClickBack, and the child lookups below need that dialog to exist.
		Init(param);

		Transform mask = dialog.transform.FindChild("Dialog");
		awakeCount = mask.FindChild("awakeCount").GetComponent<UILabel>();
		detailBtn = mask.FindChild("Footer/DetailBtn").gameObject;
		trainingBtn = mask.FindChild("Footer/TrainingBtn").gameObject;
		transferBtn = mask.FindChild("Footer/TransferBtn").gameObject;
		captainBtn = mask.FindChild("Footer/CaptainBtn").gameObject;

		this.options = options;

		PlayerItem playerItem = PlayerItem.Create(mask.FindChild("PlayerIcon").gameObject, options.playerItem.player);
		playerItem.SetTapMode(PlayerListWindow.TapMode.NONE);

		if (options.isCaptain == true)
		{
			playerItem.SetCaptainIconEnable(true);
		}

		ConfigPlayer playerConfig = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(options.playerItem.player.id);
		ConfigRarity rarity = SingletonMono<PlayerProxy>.instance.GetConfigRarityForId(options.playerItem.player.rarity);

		mask.FindChild("playerName").gameObject.GetComponent<UILabel>().text = playerConfig.name;
		mask.FindChild("level").gameObject.GetComponent<UILabel>().text = options.playerItem.player.level + " / " + rarity.maxLevel;
		// A count of zero or less shows "0"; positive counts are shown through ToRomanString.
		awakeCount.text = options.playerItem.player.rebirths <= 0 ? "0" : options.playerItem.player.rebirths.ToRomanString();
		mask.FindChild("Rarity/RarityNum").gameObject.GetComponent<UILabel>().text = rarity.stars.ToString();

		CreateButton(detailBtn, OnClickDetail);

		// Substitution mode keeps only the detail button and moves it into the training button's
		// slot.
		if (options.isSubstitutionMode == true)
		{
			detailBtn.transform.localPosition = trainingBtn.transform.localPosition;
			trainingBtn.SetActive(false);
			transferBtn.SetActive(false);
			captainBtn.SetActive(false);
		}
		else
		{
			SimpleSpriteButton btn = CreateButton(trainingBtn, OnClickTraining);
			// Training is disabled for a player at max level, and it is disabled again below if
			// the player is not trainable.
			btn.SetEnable(!SingletonMono<PlayerProxy>.instance.IsMaxLevelPlayer(options.playerItem.player) == true);
			// Transfer and captain share one footer slot: showing transfer hides captain;
			// otherwise only the captain button is wired.
			if (options.showTransferButton == true)
			{
				captainBtn.SetActive(false);
				transferBtn.SetActive(true);
				CreateButton(transferBtn, OnClickTransfer);
			}
			else
			{
				CreateButton(captainBtn, OnClickCaptain);
			}

			if (SingletonMono<TrainingProxy>.instance.IsLocalPlayerTrainable( playerItem.player ) == false)
			{
				SimpleButtonUtility.SetState(trainingBtn, UIButtonColor.State.Disabled);
			}

			// A player in the current challenge cannot be transferred. Otherwise the player is
			// queued in TransferProxy, and both Hide and OnCloseFinished clear that list.
			bool isChallengePlayer = SingletonMono<ChallengeProxy>.instance.GetCurrentChallengePlayer() != null && SingletonMono<ChallengeProxy>.instance.GetCurrentChallengePlayer().inventoryId == playerItem.player.inventoryId;
			if (SingletonMono<TransferProxy>.instance.IsLocalPlayerTransferrable(playerItem.player) == false || isChallengePlayer == true)
			{
				SimpleButtonUtility.SetState(transferBtn, UIButtonColor.State.Disabled);
			}
			else
			{
				//Set the player id in the TransferProxy in case the transfer is accessible for this player
				SingletonMono<TransferProxy>.instance.SetPlayersToTransfer(new Player[]{playerItem.player});
			}
			ChangeParentResident();
		}
	}

	SimpleSpriteButton CreateButton(GameObject go, SimpleButtonBase.buttonCallBack clickCallback)
	{
		SimpleSpriteButton button = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(go, clickCallback);
		UIButton uiButton = button.button;
		uiButton.defaultColor = Color.white;
		
		return button;
	}

	/// <summary>
	/// Clears the queued transfer players before closing; unlike the footer buttons, this path
	/// reports nothing through the options callback.
	/// </summary>
	public void Hide()
	{
		SingletonMono<TransferProxy>.instance.ResetPlayersList();
		Close();
	}

    /// <summary>
    /// Passed to Close, so it runs after the close completes; it unlocks the footer, clears the
    /// queued players and reports the recorded button type.
    /// </summary>
    void OnCloseFinished(object param)
    {
		bPushSubButton = false;
		SingletonMono<TransferProxy>.instance.ResetPlayersList();
        if (options.buttonPressed != null)
        {
            options.buttonPressed(pressedButtonType, options.playerItem);
        }
    }

	/// <summary>
	/// Clears the single-instance flag when the base close runs, so Create can open another window.
	/// </summary>
	protected override void ExtendClose()
	{
		base.ExtendClose ();

		dialogOpened = false;
	}

	public void OnClickBack(object param)
	{
		if(bPushSubButton){
			return;
		}
		if(isClickBacked){
			return;
		}
		isClickBacked = true;

		pressedButtonType = ButtonType.CLOSE;
        Close(OnCloseFinished);
	}

	public void OnClickDetail(object param)
	{
		if(bPushSubButton){
			return;
		}
		bPushSubButton = true;

		pressedButtonType = ButtonType.DETAIL;
        Close(OnCloseFinished);
	}

	public void OnClickTraining(object param)
	{
		if(bPushSubButton){
			return;
		}
		bPushSubButton = true;

		pressedButtonType = ButtonType.TRAINING;
        Close(OnCloseFinished);
	}

	public void OnClickCaptain(object param)
	{
		if(bPushSubButton){
			return;
		}
		bPushSubButton = true;

		pressedButtonType = ButtonType.CAPTAIN;
        Close(OnCloseFinished);
    }

	public void OnClickTransfer(object param)
	{
		if(bPushSubButton){
			return;
		}
		bPushSubButton = true;

		// If relevant players or a high-rarity item are involved, the shared transfer confirmation
		// is shown; otherwise a Yes/No dialog is built here. Both dialogs send every answer to
		// OnTransferDialogButtonPressed.
		if (SingletonMono<TransferProxy>.instance.HasRelevantPlayers() == true || SingletonMono<TransferProxy>.instance.HasHighRarityKadai() == true)
		{
			SceneTransferMain.ShowTransferConfirmationDialog(OnTransferDialogButtonPressed, OnTransferDialogButtonPressed);
		}
		else
		{
			string dialogMessage = SingletonMono<TransferProxy>.instance.HasRelevantPlayers() == true ? SingletonMono<LocalizationProxy>.instance.GetKey("Transfer.YouHaveHighRarityPlayers") : 
				SingletonMono<LocalizationProxy>.instance.GetKey("PlayerWindow.TransferConfirmMessage");

			NormalDialog.InitParam initParam = NormalDialog.InitParam.Create(
				DialogBase.ButtonType.Two,
				InitParam.bigSize,
				SingletonMono<LocalizationProxy>.instance.GetKey("PlayerWindow.TransferConfirmTitle"),
				dialogMessage,
				SingletonMono<LocalizationProxy>.instance.GetKey("Common.No"),
				string.Empty,
				SingletonMono<LocalizationProxy>.instance.GetKey("Common.Yes"),
				OnTransferDialogButtonPressed,
				OnTransferDialogButtonPressed);
			initParam.messagePivot = UIWidget.Pivot.Left;
			NormalDialog.Create(gameObject, initParam);
		}
	}

	void OnTransferDialogButtonPressed (object param)
	{
		// The button position arrives as an object and is matched by its string form. Only the
		// right (Yes) button starts the transfer; any other answer closes the confirmation and
		// unlocks the footer.
		if (param.ToString() == "Right")
		{
			CommMarkPanel.instance.SetDisp(true);	//set true here, as blocking UI can not be activated during communication
			DialogBase.CurrentClose();
			SingletonMono<TransferProxy>.instance.SetFailedCallback(TransferFailed);	//these are set only here, in order to prevent the repetetive communication for them later in the context
			SingletonMono<TransferProxy>.instance.SetCompleteCallback(TransferSuccess);	//these are set only here, in order to prevent the repetetive communication for them later in the context
			// The outcome arrives later at TransferSuccess or TransferFailed, and bPushSubButton
			// stays set until one of them ends the flow.
			SingletonMono<TransferProxy>.instance.ExecuteSinglePlayerTransfer(options.playerItem.player);
		}
		else
		{
			DialogBase.CurrentClose();
			bPushSubButton = false;
		}
	}

	/// <summary>
	/// After a failure the error dialog is closed and the footer is unlocked again.
	/// </summary>
	void TransferFailed (object param)
	{
		CommMarkPanel.instance.SetDisp(false);
		
		HttpResponseError err = param as HttpResponseError;
		DialogOk.InitParam initParam = DialogOk.InitParam.Create(
			InitParam.defaultSize,
			SingletonMono<LocalizationProxy>.instance.GetKey("Common.ErrorTitle"),
			err.message,
			delegate(object _param) {
				DialogBase.CurrentClose();
				bPushSubButton = false;
			},
			null, "Normal");
		DialogOk.Create(gameObject, initParam);
	}

	/// <summary>
	/// If there are bonus items, the bonus list opens with its center button disabled until
	/// RepositionTable, passed by name, runs. Without bonus items the window hides and reports
	/// TRANSFER at once.
	/// </summary>
	void TransferSuccess(HttpCommand command, BaseDto baseDto)
	{
		CommMarkPanel.instance.SetDisp(false);

		if (SingletonMono<TransferProxy>.instance.GetBonusItemsIds() != null && SingletonMono<TransferProxy>.instance.GetBonusItemsIds().Count > 0)
		{
			listDialog = SceneTransferMain.ShowBonusDialog(this, "RepositionTable");
			SimpleSpriteButton button = listDialog.GetSimpleSpriteButton(ButtonPosition.Center);
			button.SetEnable(false, false);
		}
		else
		{
			Hide();
			
			if (options.buttonPressed != null)
			{
				options.buttonPressed(ButtonType.TRANSFER, options.playerItem);
			}
		}

	}

	/// <summary>
	/// Lays out the bonus list and enables its center button again, then hides this window and
	/// reports TRANSFER, as the no-bonus path of TransferSuccess does.
	/// </summary>
	private void RepositionTable ()
	{
		SceneTransferMain.uiTable.gameObject.SetActive(true);
		SceneTransferMain.uiTable.repositionNow = true;
		SceneTransferMain.uiTable.Reposition();
		listDialog.UpdateScrollBar();
		SimpleSpriteButton button = listDialog.GetSimpleSpriteButton(ButtonPosition.Center);
		button.SetEnable(true, false);

		Hide();
		
		if (options.buttonPressed != null)
		{
			options.buttonPressed(ButtonType.TRANSFER, options.playerItem);
		}
	}
}
