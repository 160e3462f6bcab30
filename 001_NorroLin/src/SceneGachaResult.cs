/*
 * Drives the scene shown after a gacha draw. InitScene sets up the step-up, retry and footer
 * buttons from the last draw, registers GachaResultCallback with the gacha proxy, and requests
 * home data. The home data callback runs EndPrepEnd, which advances the step-up button and shows
 * either one large player card or a list of all drawn players. Initialisation ends once both
 * bPrepEnd and isPlayerLoaded are set. Handlers set nextSceneName and isFinish, UpdateScene
 * reports isFinish, and FinishScene unregisters the gacha callback and changes scene, while
 * bPushButton blocks repeated draw presses.
 */
using Menu;
using System.Collections.Generic;
using System;
using UnityEngine;
using FOX3api;
using Torravan;

public class SceneGachaResult : SceneTop<SceneGachaResult> {

	/// <summary>
	/// Set only for multi draws, to the shared player list window.
	/// </summary>
	PlayerListWindow playerListScript;
	GameObject ui;
	/// <summary>
	/// Created only when the last gacha is a step-up event; EndPrepEnd updates its label when a
	/// next step exists.
	/// </summary>
	StepUpGachaNextButton stepUpButton;
	/// <summary>
	/// Created only when a retry is pending; the retry Yes handler disables it and
	/// GachaFailedCallback enables it again.
	/// </summary>
	SimpleSpriteButton retryButton;
	/// <summary>
	/// The player from a single draw, read by the kadai icons, the rarity texture and the info
	/// button.
	/// </summary>
	Player newPlayer;
	/// <summary>
	/// Set when the big card reports it has loaded, or as soon as the multi-draw list is filled.
	/// </summary>
	bool isPlayerLoaded;
	/// <summary>
	/// Cleared by PrepRequest and set at the end of EndPrepEnd.
	/// </summary>
	bool bPrepEnd;
	/// <summary>
	/// Set while a next-draw request is in progress; OnNextButtonPressed and GotoGachaTop ignore
	/// presses while it is true.
	/// </summary>
	bool bPushButton;

	// Init
	protected override void InitScene(){		
		ui = SingletonMono<SceneManager>.instance.GetNowSceneUI();
		// These two flags pick the footer layout further down.
		bool existStep = false;
		bool existRetry = false;
		int retryRemainingCount = 0;

		// ステップアップ初回ボタンセットアップ
		var t = ui.transform.FindChild( "StepButton" );
		// The step-up button appears only when the last gacha's client event is flagged as a step
		// event; its label is filled later by EndPrepEnd.
		var gacha = SingletonMono<GachaProxy>.instance.LastGachaConfigMeta;
		if (gacha != null) {
			var setting = SingletonMono<GachaProxy>.instance.GetClientGachaEventById(gacha.id);
			if (setting != null && setting.isStep) { // 初回の単発ガチャであること
				existStep = true;
				// 実際の情報とボタンへの反映は別スレッドで
				stepUpButton = StepUpGachaNextButton.Create( t.gameObject, OnNextButtonPressed);
			}
		}
		// The StepButton child is looked up even when hidden, so it must exist in the scene UI.
		t.gameObject.SetActive(existStep);

		// リトライボタン
		var re = SingletonMono<GachaProxy>.instance.GetRetryGacha();
		// A pending retry shows the button labelled with its remaining count; at zero the button
		// stays visible but disabled.
		var rt = ui.transform.FindChild( "RetryButton" );
		if (re != null) {
			existRetry = true;
			retryRemainingCount = re.remainingCount;
			this.retryButton = rt.gameObject.GetOrCreate<SimpleSpriteButton>(OnRetryButtonPressed, null);
			this.retryButton.SetLabel(SingletonMono<LocalizationProxy>.instance.GetKey("Gacha.Retry.RemainingCount", retryRemainingCount.ToString()));
			if (retryRemainingCount <= 0) {
				retryButton.SetEnable(false);
			}

		}
		rt.gameObject.SetActive(existRetry);

		// ボタンセットアップ
		var footerOptions = new WidgetCommonFooter.Options{
			backType = WidgetCommonFooter.BackType.Normal,
		};
		// Step-up takes priority over retry, giving only Back; retry turns Back into Confirm;
		// otherwise Back is paired with a One More Time next button.
		if (existStep) {
			footerOptions.backButtonLabel = SingletonMono<LocalizationProxy>.instance.GetKey( "Common.Back" );
			footerOptions.backButtonPressed = OnBackButtonPressed;
			footerOptions.nextButtonPressed = null;
		}
		else if (existRetry) {
			footerOptions.backButtonLabel = SingletonMono<LocalizationProxy>.instance.GetKey( "Common.Confirm" );
			footerOptions.backButtonPressed = delegate(object param) {
				// The count captured at scene start is passed, not a value re-read at press time.
				OnRetryConfirmButtonPressed ( retryRemainingCount );
			};
			footerOptions.nextButtonPressed = null;
		}
		else{
			footerOptions.backButtonLabel = SingletonMono<LocalizationProxy>.instance.GetKey( "Common.Back" );
			footerOptions.nextButtonLabel = SingletonMono<LocalizationProxy>.instance.GetKey( "Gacha.OneMoreTime" );
			footerOptions.backButtonPressed = OnBackButtonPressed;
			footerOptions.nextButtonPressed = OnNextButtonPressed;
			footerOptions.OffSendDisableOnClickAtNext = true;
		}
		WidgetCommonFooter.Create(ui, footerOptions);

		// Registered before the home request so both draw and retry-accept responses reach
		// GachaResultCallback; FinishScene clears it again.
		SingletonMono<GachaProxy>.instance.SetCompleteCallback (GachaResultCallback);

		// BG
		SingletonMono<MenuBG>.instance.ShowBackground("Init/SingleFiles/BG/BG_Common03.png");
		InitButtons();
		// Warns at once if the player inventory is already full.
		CheckPlayersInventory ();
		bPushButton = false;
		// Starts the home data request whose response completes initialisation.
		PrepRequest ();
		return;
	}

	/// <summary>
	/// Sets HomeProxyCallback before calling GetHomeData, then clears bPrepEnd so the scene waits
	/// for EndPrepEnd.
	/// </summary>
	void PrepRequest() {
		// HomeData更新
		SingletonMono<HomeProxy>.instance.SetCompleteCallback(HomeProxyCallback);
		SingletonMono<HomeProxy>.instance.GetHomeData();
		bPrepEnd = false;
	}

	/// <summary>
	/// Returns true only when home data has been processed and the player display has loaded.
	/// </summary>
	protected override bool IsFinishInitScene () {
		if (bPrepEnd == false || isPlayerLoaded == false) {
			return false;
		}

		return true;
	}

	protected override void FinishedFadeInScene()
	{
		// With a retry pending, the bonus dialog is held back until the card is accepted, where
		// GachaResultCallback shows it.
		var re = SingletonMono<GachaProxy>.instance.GetRetryGacha();
		if( re == null )
		{
			CheckShowOmakeItemsDialog(SingletonMono<GachaProxy>.instance.ResGachaDraw.omakeItems);
		}
	}

	/// <summary>
	/// Shows the bonus dialog only for a non-empty list and passes the callback on for when it
	/// closes; with no items the callback runs at once, so the caller's next step still happens.
	/// </summary>
	private void CheckShowOmakeItemsDialog(List<ConfigItem> omakeItems, Action callback = null)
	{
		if( omakeItems != null && 0 < omakeItems.Count )
		{
			GachaOmakeItemsDialog dialog = GachaOmakeItemsDialog.Create(this.ui);
			dialog.Show( omakeItems, callback);
		}
		else if( callback != null ){
			callback();
		}
	}


	// SceneStepUpGachaStepエンド処理
	void EndPrepEnd() {
		// 状態を元に次のステップ更新
		FOX3api.GachaConfig setting;
		// The home data gives the index of the next step for the last gacha in its group; a
		// negative value leaves the meta and button unchanged. Otherwise the meta at that index
		// becomes the last gacha, so the next press draws it, and the button shows newstep + 1;
		// for example, index 1 is shown as step 2 with that meta's cost.
		int newGroupId = SingletonMono<GachaProxy>.instance.LastGachaGroupId;
		var current = SingletonMono<GachaProxy>.instance.LastGachaConfigMeta;
		if (current != null) {
			int newstep = SingletonMono<HomeProxy>.instance.GetGachaNextStep(newGroupId, current.id);
			if (newstep >= 0) {
				setting = SingletonMono<GachaProxy>.instance.GetClientGachaEventById(current.id);
				GachaConfigMeta nextMeta = setting.metas[newstep];
				SingletonMono<GachaProxy>.instance.SetLastGachaConfigMeta(nextMeta);
				stepUpButton.SetNextStep(newstep + 1, nextMeta.costAmount);
			}
		}

		// キャラ表示
		if (SingletonMono<GachaProxy>.instance.IsSingleGacha ()) {
			ShowSingleGachaItem ();
		}
		else {
			ShowMultipleGachaIcons ();
		}
		// IsFinishInitScene also waits for isPlayerLoaded, which the display code sets.
		bPrepEnd = true;
	}

	void HomeProxyCallback(HttpCommand command, BaseDto baseDto)
	{
		// The response arguments are not read; any completion runs EndPrepEnd.
		EndPrepEnd ();
	}

	void CheckPlayersInventory () {
		if (SingletonMono<UserProxy>.instance.IsInventoryFull ()) {
			ShowFullInventoryDialog();			
		}
	}

	// Status error
	void GachaFailedCallback(BaseDto dto)
	{
		// Lets the player press retry again after a failed status.
		this.retryButton.SetEnable (true);
	}

	void GachaResultCallback (HttpCommand command, BaseDto dto){
        // A draw response shows loading and moves to the detail scene, whose assets FinishScene
        // then keeps. An accepted retry card first shows any bonus items, then goes to the gacha
        // top when that dialog closes. Other commands are ignored.
        switch (command) {
        case HttpCommand.gacha_draw:
			SingletonMono<TransitionManager>.instance.PlayLoadingAnimation ();
			this.nextSceneName = SceneManager.SceneName.ShopGachaDetail;
			this.isFinish = true;
            break;
        case HttpCommand.gacha_retry_accept_card:
			// 最終的にガチャTop（ステップアップの場合はそのまま継続）へ
			CheckShowOmakeItemsDialog(SingletonMono<GachaProxy>.instance.ResGachaDraw.omakeItems, this.GotoGachaTop);
            break;
        }
	}

	void InitButtons () {
		// TutorialDelegate is passed as the tutorial callback; when called, it leaves the scene
		// the same way Back does.
		SingletonMono<TutorialHelper>.instance.ProgressTutorialIfTutorialMode( null, TutorialDelegate);
	}

	void TutorialDelegate (TutorialProxy.TUTORIAL_STEP currentStep) {
		OnBackButtonPressed(null);
	}


	// Callbacks
	void OnRetryButtonPressed(object param)
	{
		// 確認
		DialogYesNo.InitParam initParam =
			DialogYesNo.InitParam.Create(DialogBase.InitParam.defaultSize,
				SingletonMono<LocalizationProxy>.instance.GetKey("Gacha.Retry.Dialog.RetryTitle"),
				SingletonMono<LocalizationProxy>.instance.GetKey("Gacha.Retry.Dialog.RetryMessage", SingletonMono<GachaProxy>.instance.ResGachaDraw.retryGacha.remainingCount.ToString()),
				OnRetryYesNoButtonPressed,
				OnRetryYesNoButtonPressed,
				null, null, "Normal");
		
		// Both dialog buttons go to OnRetryYesNoButtonPressed, which tells them apart by position.
		DialogYesNo dialog = DialogYesNo.Create(this.ui, initParam);
		dialog.ChangeParentResident();
	}

	void OnRetryYesNoButtonPressed(object param)
	{
		// The dialog closes for either button. Only Right asks for a retry draw and disables the
		// retry button against a second request.
		DialogBase.CurrentClose();
		switch ((DialogBase.ButtonPosition)((int)param))
		{
		case DialogBase.ButtonPosition.Left:
			break;
			
		case DialogBase.ButtonPosition.Right:
			SingletonMono<GachaProxy>.instance.RepeatLastGacha(true); // is retry
			this.retryButton.SetEnable (false);
			break;
		}
	}

	void OnRetryZeroCountConfirmButtonPressed(object param)
	{
	}

	/// <summary>
	/// With no retries left, an OK-only dialog accepts the current card; otherwise a yes/no dialog
	/// lets the player confirm or cancel.
	/// </summary>
	void OnRetryConfirmButtonPressed(int remainingCount)
	{
		// if remainingCount zero is other dialog.
		if (remainingCount <= 0) {

			DialogOk.InitParam zeroInitParam =
				DialogOk.InitParam.Create (DialogBase.InitParam.defaultSize,
				                         SingletonMono<LocalizationProxy>.instance.GetKey ("Gacha.Retry.Dialog.ConfirmTitle"),
				                         SingletonMono<LocalizationProxy>.instance.GetKey ("Gacha.Retry.Dialog.ZeroCountConfirmMessage"),
				                         OnRetryZeroCountConfirmYesNoButtonPressed,
				                         null, 
				                         "Normal");
		
			DialogOk zeroDialog = DialogOk.Create (this.ui, zeroInitParam);
			zeroDialog.ChangeParentResident ();
		} else {
			// 次のステップへ
			DialogYesNo.InitParam initParam =
				DialogYesNo.InitParam.Create (DialogBase.InitParam.defaultSize,
				                         SingletonMono<LocalizationProxy>.instance.GetKey ("Gacha.Retry.Dialog.ConfirmTitle"),
				                         SingletonMono<LocalizationProxy>.instance.GetKey ("Gacha.Retry.Dialog.ConfirmMessage"),
				                         OnRetryConfirmYesNoButtonPressed,
				                         OnRetryConfirmYesNoButtonPressed,
				                         null, null, "Normal");
		
			DialogYesNo dialog = DialogYesNo.Create (this.ui, initParam);
			dialog.ChangeParentResident ();
		}
	}

	void OnRetryZeroCountConfirmYesNoButtonPressed(object param)
	{
		// 強制決定用
		DialogBase.CurrentClose();
		// The response comes back to GachaResultCallback as gacha_retry_accept_card.
		SingletonMono<GachaProxy>.instance.GachaRetryAcceptCard(); // 強制決定
	}

	void OnRetryConfirmYesNoButtonPressed(object param)
	{
		DialogBase.CurrentClose();
		// Left only closes; Right accepts the card, and GachaResultCallback then continues to the
		// gacha top.
		switch ((DialogBase.ButtonPosition)((int)param))
		{
		case DialogBase.ButtonPosition.Left:
			break;
			
		case DialogBase.ButtonPosition.Right:
			SingletonMono<GachaProxy>.instance.GachaRetryAcceptCard(); // 確定
			break;
		}
	}


	void OnBackButtonPressed( object param ) {
		GotoGachaTop ();
	}

	/// <summary>
	/// Does nothing while a draw is in progress or once a transition has been chosen, so repeated
	/// Back presses or callbacks cannot overwrite nextSceneName. During the tutorial the scene goes
	/// Home; otherwise it goes to the free or paid gacha top, depending on the last gacha, and
	/// rolls scene history back to it.
	/// </summary>
	void GotoGachaTop() {
		if (this.bPushButton) {
			return;
		}
		if (this.isFinish) {
			return;
		}
		 
		// チュートリアル中は、ガチャ結果からホームへ
		if (!SingletonMono<TutorialProxy>.instance.IsTutorialFinished) {
			this.nextSceneName = SceneManager.SceneName.Home;
		} else {
			this.nextSceneName = SingletonMono<GachaProxy>.instance.IsLastGachaFree() ? SceneManager.SceneName.ShopGachaFree : SceneManager.SceneName.ShopGacha;
			SingletonMono<SceneManager>.instance.RollbackScene(this.nextSceneName);
		}
		this.isFinish = true;
	}

	/// <summary>
	/// Locks further presses, then checks currency for the last gacha meta, which EndPrepEnd may
	/// already have moved to the next step. A confirmation appears only when the check returns
	/// true; the dialog handlers release the lock on cancel paths.
	/// </summary>
	void OnNextButtonPressed( object param ) {
		if (this.bPushButton) {
			return;
		}
		this.bPushButton = true;
		var nextGacha = SingletonMono<GachaProxy>.instance.LastGachaConfigMeta;
		bool result;
		long currentCoin;
		
		if( SingletonMono<GachaProxy>.instance.IsLastGachaFree() )
		{	//	無料ガチャ
			// Both branches read currency the same way; they differ only in the check helper, its
			// message and its button handler.
			currentCoin = SingletonMono<UserProxy>.instance.GetLocalCurrency(nextGacha.costType, nextGacha.costTicketType);
			result = SceneShopGachaFree.CheckAndCallDialogGachaDraw(
				base.gameObject,
				SingletonMono<LocalizationProxy>.instance.GetKey("GachaTop.NoCostDialog.Title"),
				SingletonMono<LocalizationProxy>.instance.GetKey("GachaTop.NoCostDialog.ForFreeMessage", nextGacha.noCostText),
				currentCoin,
				nextGacha.costAmount,
				OnClickNoCostFreeDialog
				);
		}else{					// 有料ガチャ
			currentCoin = SingletonMono<UserProxy>.instance.GetLocalCurrency(nextGacha.costType, nextGacha.costTicketType);
			
			// フリーチケットガチャ引けるけどお金かかるよ
			result = SceneShopGacha.CheckAndCallDialogGachaDraw(
				base.gameObject,
				SingletonMono<LocalizationProxy>.instance.GetKey("GachaTop.NoCostDialog.Title"),
				SingletonMono<LocalizationProxy>.instance.GetKey("GachaTop.NoCostDialog.ForPaidMessage", nextGacha.noCostText),
				currentCoin,
				nextGacha.costAmount,
				OnClickNoCostPaidDialog
				);
		}
		
		// Check、お金足りない
		if( result == true )
		{	// ガチャ確認ダイアログを表示
			SceneShopGacha.ShowGachaConfirmationDialog(
				base.gameObject,
				currentCoin,
				nextGacha,
				OnRepeatLastGacha);
		}		
	}

	/// <summary>
	/// Right repeats the last gacha without retry, and the lock stays set until the draw response
	/// changes scene. Any other button releases the lock, and the dialog closes in both cases.
	/// </summary>
	void OnRepeatLastGacha (object param) {
		var position = (DialogBase.ButtonPosition)((int)param);
		switch( position )
		{
		case DialogBase.ButtonPosition.Right:
			SingletonMono<GachaProxy>.instance.RepeatLastGacha(false); // Repeat LastGacha
			break;
		default:
			// キャンセルで未処理
			this.bPushButton = false;
			break;
		}
		DialogBase.CurrentClose ();
	}

	/// <summary>
	/// Right closes the dialog, sets the shop to Coin mode and leaves for the coin shop; Left only
	/// releases the press lock.
	/// </summary>
	private void OnClickNoCostPaidDialog(object param)
	{
		DialogBase.ButtonPosition buttonPosition = (DialogBase.ButtonPosition)((int)param);
		switch (buttonPosition)
		{
		case DialogBase.ButtonPosition.Right:
			DialogBase.CurrentClose();
			this.isFinish = true;
			SingletonMono<ShopProxy>.instance.mode = ShopProxy.Mode.Coin;
			this.nextSceneName = SceneManager.SceneName.ShopCoin;
			break;
		case DialogBase.ButtonPosition.Left:
			this.bPushButton = false;
			break;
		}
	}

	/// <summary>
	/// Also the OK handler of the full-inventory dialog; it closes the current dialog and clears
	/// the press lock.
	/// </summary>
	private void OnClickNoCostFreeDialog(object param)
	{
		// Nothing to do
		DialogBase.CurrentClose();
		this.bPushButton = false;
	}

	void ShowFullInventoryDialog () {
		// Closeの選択肢は現状使い道なし
		DialogOk.InitParam initParam =
			DialogOk.InitParam.Create(
				DialogBase.InitParam.defaultSize,
				SingletonMono<LocalizationProxy>.instance.GetKey("InventoryPlayers.InventoryFull"),
				SingletonMono<LocalizationProxy>.instance.GetKey("InventoryPlayers.InventoryFullPlayersToPresentBox"),
				OnClickNoCostFreeDialog, null, "Normal");
		DialogBase dialog = DialogOk.Create(this.ui, initParam);
	}


	// お試しガチャ
	void ShowSingleGachaItem () {
		// A single draw hides the shared list window and shows the big card instead.
		SingletonMono<PlayerListWindow>.instance.gameObject.SetActive(false);

		var t = ui.transform.FindChild("PlayerItemBig");
		var beforeItemBigPrefab = t.gameObject;
		var gachaData = SingletonMono<GachaProxy>.instance.ResGachaDraw;
		// Only the first drawn player is shown; the PlayerItemBig load callback sets
		// isPlayerLoaded.
		this.newPlayer = SingletonMono<PlayerProxy>.instance.ConvertPlayerRewardToPlayer(gachaData.players[0].player);
		var itemBig = PlayerItemBig.Spawn(beforeItemBigPrefab, this.newPlayer, true, Vector2.one, this.LoadedPlayerItemBig);

		// Use boost
		DebugUtils.Assert(gachaData.animationEffects.Count > 0);
		this.newPlayer.boost = gachaData.animationEffects[0].statsBoost; // singleなので0
		// The boost effect is forced on only when the first animation effect carries a stats
		// boost.
		if (this.newPlayer.boost != null) {
			itemBig.ForceBoostEffect(true);
		}

		var configPlayer = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(newPlayer.id);
		// Kadai skills are built empty from the config player before CreateKadaiIcons reads the
		// player's skills.
		this.newPlayer.kadaiSkills = SingletonMono<KadaiProxy>.instance.CreateEmptyKadaisFromConfigPlayer(configPlayer);

		t = ui.transform.FindChild("DetailHeader");
		t.gameObject.SetActive(true);
		var label = t.FindChild("PlayerName").gameObject.GetComponent<UILabel>();
		label.text = configPlayer.name;

		this.GetPlayerIconTexture();

		// Button初期化
		GameObject infoButton = ui.transform.FindChild("ButtonInfo").gameObject;
		infoButton.SetActive(true);
		infoButton.GetOrCreate<SimpleSpriteButton>(OnInfoButtonPressed, infoButton);
		this.CreateKadaiIcons ();
	}

	void GetPlayerIconTexture () {
		// Coach players get no rarity stars; for others the texture is set on
		// DetailHeader/RarityStar when the loader returns it.
		if (!SingletonMono<PlayerProxy>.instance.isPlayerCoach (this.newPlayer.id)) {
			SingletonMono<PlayerItemTextureLoader>.instance.GetRarityIconTexture (this.newPlayer.rarity, delegate(Texture2D texture) {
				var stars = ui.transform.FindChild ("DetailHeader/RarityStar").gameObject.GetComponent<UITexture> ();
				stars.mainTexture = texture;
			});
		}
	}

	void ShowMultipleGachaIcons () {
		// ステッパー準備
		var m = Header.MenuHeader.ShowInGameObject(ui);
		m.SetPointMode(Header.MenuHeader.PointMode.Training);

		// プレイヤーのリスト
		playerListScript = SingletonMono<PlayerListWindow>.instance;
		playerListScript.gameObject.SetActive(true);
		playerListScript.tapMode = PlayerListWindow.TapMode.SINGLE_TAP;

		var gachaData = SingletonMono<GachaProxy>.instance.ResGachaDraw;
		int loadSize = gachaData.players.Count;
		// Each drawn player needs an animation effect at the same index, because its stats boost
		// is copied by index.
		DebugUtils.Assert(gachaData.animationEffects.Count == loadSize);
		Player[] players = new Player[loadSize];
		for (int i = 0; i < loadSize; ++i) {
			players [i] = SingletonMono<PlayerProxy>.instance.ConvertPlayerRewardToPlayer(gachaData.players[i].player);
			var configPlayer = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(players[i].id);
			players[i].kadaiSkills = SingletonMono<KadaiProxy>.instance.CreateEmptyKadaisFromConfigPlayer(configPlayer);

			players[i].boost = gachaData.animationEffects[i].statsBoost;
		}

		// Players are handed over through a static setter before the window's visuals are set up
		// for the current scene. Icons are marked new with boost enabled, and the filter is
		// hidden.
		PlayerListWindow.SetPlayersOnList(players);
		playerListScript.showAsPopPup = true;
		playerListScript.InitVisuals(SingletonMono<SceneManager>.instance.GetNowSceneName());
		playerListScript.IconSetup = new PlayerItemSpecialIconSetup {
			isNew = true,
			boostStatus = PlayerItemEnums.BoostStatus.ENABLED
		};
		
		playerListScript.GetWidgetCommonFilter().gameObject.SetActive(false);

		ui.transform.FindChild("ButtonInfo").gameObject.SetActive(false);
		// A multi draw counts as loaded once the list is set up, without waiting for the icons.
		this.isPlayerLoaded = true;
	}

	void LoadedPlayerItemBig(PlayerItemBig pib) {
		this.isPlayerLoaded = true;
	}

	/// <summary>
	/// Binds skills to slots named KadaiIcon01, KadaiIcon02 and so on, in enumeration order. It
	/// then repositions them: one skill moves to the KadaiIcon02 position, two go to x = -90 and
	/// 90, and three or more keep their slot positions.
	/// </summary>
	void CreateKadaiIcons () {
		// 各スロットの大きさが違うので別物表示
		var kadais = new List<KadaiItem>();
		var skillsEnum = SingletonMono<KadaiProxy>.instance.GetSkillsFromPlayer(this.newPlayer).GetEnumerator();
		Transform t = ui.transform.FindChild("KadaiIcon");
		t.gameObject.SetActive(true);
		int i = 1;
		while(skillsEnum.MoveNext()){
			var kadaiIcon = KadaiItem.Create(t.FindChild("KadaiIcon0" + i).gameObject, skillsEnum.Current.kadaiId, (GameObject)null);
			kadaiIcon.WithKadaiNameLabel(skillsEnum.Current.configKadaiItem.name);
			kadaiIcon.SetupShow(KadaiItem.ShowType.UniqueNonLearning);
			kadais.Add(kadaiIcon);
			i++;
		}

		switch(kadais.Count){
		case 1:
			kadais[0].transform.parent.localPosition = t.FindChild("KadaiIcon02").localPosition;
			break;
		case 2:
			kadais[0].transform.parent.SetLocalPositionX(-90);
			kadais[1].transform.parent.SetLocalPositionX(90);
			break;
		}
	}

	void OnInfoButtonPressed(object param) {
		WidgetPlayerListDetail.Create(this.newPlayer);
	}

	// Update
	protected override bool UpdateScene () {
		// SceneTop update
		return this.isFinish;
	}

	// Exit
	protected override void FinishScene() {
		// Clears the gacha callback so responses arriving after the scene exits do not reach it.
		SingletonMono<GachaProxy>.instance.SetCompleteCallback( null );
		// The detail scene's resident assets are kept only when going there after a draw; any
		// other destination frees them.
		if (nextSceneName != SceneManager.SceneName.ShopGachaDetail) {
			SceneShopGachaDetail.FreeResidentAsset ();
		}
		SingletonMono<SceneManager>.instance.ChangeScene(nextSceneName);
	}
}
