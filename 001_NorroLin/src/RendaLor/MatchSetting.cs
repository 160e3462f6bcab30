/*
 * Runs the pre-match deck screen. The static isFirstVisited flag chooses between the player's own
 * decks (selectable, blue background) and the opponent's (read-only, red), and the back and middle
 * buttons flip it and rebuild the same widget through PreparePageIn. The next button, guarded by
 * bOnNextButtonPressed against repeat presses, stores the chosen deck, checks stamina against the
 * cost for the current match type, and offers a recovery item or the shop when stamina is short.
 * Otherwise it starts the match through MatchProxy. On success the flag resets, a default stadium
 * is filled in if the response has none, and the scene changes to the match.
 */
using System;
using System.Collections.Generic;
using FOX3api;
using Menu;
using UnityEngine;
using Torravan;
using MatchDef = NorroLin.MatchDef;

namespace RendaLor
{
	public class MatchSetting : GameMenuBase {

		/// <summary>
		/// Static, so the value is shared across instances and kept between visits. True shows the
		/// player's own team and false the opponent's. It starts false and is set back to false
		/// when a match starts, so each setting screen opens on the opponent.
		/// </summary>
		public static bool isFirstVisited = false;

		public WidgetTeamDeck widgetTeamDeck;

		/// <summary>
		/// Stamina and recovery item counts captured before an item is used. The used-item dialog
		/// shows them next to the new values.
		/// </summary>
		int preRecoveryItemNum = 0;
		int preCost = 0;

		/// <summary>
		/// Set when the next button starts its work. Every cancel or failure path resets it, so the
		/// button works again.
		/// </summary>
		private bool bOnNextButtonPressed = false;

		#region implemented abstract members of GameMenuBase
		/// <summary>
		/// Builds the widget options for whichever side isFirstVisited selects. The middle button
		/// label always names the other side: on the own team view it reads "opponent team".
		/// </summary>
		public override bool PreparePageIn() {
			WidgetTeamDeck.Options opt = new WidgetTeamDeck.Options();

			if (isFirstVisited){
				opt.decks                   = SingletonMono<DeckProxy>.instance.GetLocalDecks();
				opt.playersByInventoryId    = SingletonMono<DeckProxy>.instance.GetLocalPlayersByInvId();
				opt.isDeckSelectable        = true;
				opt.startDeckId             = SingletonMono<MatchProxy>.instance.ChosenDeckId;
				opt.clubName                = SingletonMono<UserProxy>.instance.GetLocalClubName();
			} else {
				opt.decks                   = SingletonMono<MatchProxy>.instance.GetOpponentDecks();
				opt.playersByInventoryId    = SingletonMono<MatchProxy>.instance.GetOpponentPlayersByInvId();
				opt.isDeckSelectable        = false;
				opt.isHideBonusEffects      = true;
				opt.clubName                = SingletonMono<MatchProxy>.instance.GetOpponentClubName();
			}
			opt.isEditable              = false;
			opt.backButtonPressed       = OnBackButtonPressed;
			opt.middleButtonLabel       = isFirstVisited
					? SingletonMono<LocalizationProxy>.instance.GetKey("MatchSetting.OpponentTeam")
					: SingletonMono<LocalizationProxy>.instance.GetKey("MatchSetting.MyTeam")
					;
			opt.middleButtonPressed     = OnMiddleButtonPressed;
			opt.nextButtonPressed       = OnNextButtonPressed;
			opt.nextButtonLabel         = SingletonMono<LocalizationProxy>.instance.GetKey("MatchSetting.OnNextButtonPressed");
			opt.backgroundType          = isFirstVisited ? PlayerItemEnums.BackgroundTypes.BLUE
			                                             : PlayerItemEnums.BackgroundTypes.RED
			                                             ;

			// The widget is spawned once and reinitialised after that, so switching sides reuses
			// it.
			if ( widgetTeamDeck != null ) {
				widgetTeamDeck.Init( opt );
			} else {
				widgetTeamDeck = WidgetTeamDeck.Spawn( this.gameObject.transform, opt );
			}

			// In exhibition matches the opponent view has no back button.
			if ( !isFirstVisited && SingletonMono<MatchProxy>.instance.matchType == MatchProxy.MatchTypes.Exhibition) {
				widgetTeamDeck.widgetCommonFooter.SetBackButtonActive(false);
			}

			SingletonMono<TutorialHelper>.instance.ProgressTutorialIfTutorialMode(widgetTeamDeck.widgetCommonFooter.GetNextButtonWidget());

			return true;
		}

		/// <summary>
		/// From the own team view, back returns to the opponent view by flipping the flag and
		/// rebuilding. From the opponent view it leaves for the scene at the top of the scene
		/// history.
		/// </summary>
		private void OnBackButtonPressed(object param)
		{
			if (isFirstVisited)
			{
				// switch first and second visting
				if (SingletonMono<MatchProxy>.instance.matchType == MatchProxy.MatchTypes.Exhibition)
				{
					widgetTeamDeck.widgetCommonFooter.SetBackButtonActive(true);
				}
				isFirstVisited = !isFirstVisited;
				PreparePageIn();
			}
			else
			{
				ChangeScene(SingletonMono<SceneManager>.instance.PeekLastScene());
			}
		}

		private void OnMiddleButtonPressed(object param)
		{
			// switch first and second visting
			isFirstVisited = !isFirstVisited;
			if (SingletonMono<MatchProxy>.instance.matchType == MatchProxy.MatchTypes.Exhibition)
			{
				if(isFirstVisited) {
					widgetTeamDeck.widgetCommonFooter.SetBackButtonActive(true);
				} else {
					widgetTeamDeck.widgetCommonFooter.SetBackButtonActive(false);
				}
			}
			if (!isFirstVisited)
			{
				SingletonMono<MatchProxy>.instance.ChosenDeckId = widgetTeamDeck.GetCurrentDeckId();
			}
			PreparePageIn();

			// If the rebuilt widget has not finished loading, it is hidden.
			if(!widgetTeamDeck.IsWidgetLoaded) {
				widgetTeamDeck.SetVisible(false);
			}
		}

		private void OnClickQuestLeagueNoTicketDialog(object param)
		{
			// The right button switches the match type to exhibition and returns to the match top
			// scene. Any other button closes the dialog and clears the next-button guard.
			DialogBase.ButtonPosition type = (DialogBase.ButtonPosition)param;

			switch (type)
			{
			case DialogBase.ButtonPosition.Right:
				DialogBase.CurrentClose();
				SingletonMono<MatchProxy>.instance.matchType = MatchProxy.MatchTypes.Exhibition;
				ChangeScene(SceneManager.SceneName.MatchTop);
				break;
			default:
				DialogBase.CurrentClose();
				bOnNextButtonPressed = false;
				break;
			}
		}

		/// <summary>
		/// The right button opens the shop in item mode. Any other button closes the dialog and
		/// clears the next-button guard so the player can try again.
		/// </summary>
		private void OnClickNoStaminaDialog(object param)
		{
			DialogBase.ButtonPosition type = (DialogBase.ButtonPosition)param;
			
			switch (type)
			{
			case DialogBase.ButtonPosition.Right:
				DialogBase.CurrentClose();
				SingletonMono<ShopProxy>.instance.mode = ShopProxy.Mode.Item;
				ChangeScene(SceneManager.SceneName.ShopCoin);
				break;
			default:
				DialogBase.CurrentClose();
				bOnNextButtonPressed = false;
				break;
			}
		}

		private void OnNextButtonPressed(object param)
		{
			if (bOnNextButtonPressed)
			{
				DebugUtils.Log( string.Format("MatchSetting:NextScene already call. NOP") );
				return;
			}

			DebugUtils.Log( string.Format("MatchSetting:NextScene call start match") );

			bOnNextButtonPressed = true;

			// set chosen deck id
			if (isFirstVisited)
			{
				// On the own team view, param must be a list of DeckChangeInDto whose first entry
				// is the chosen deck. Any other type makes deck null and the index throws.
				var deck = param as List<DeckChangeInDto>;
				DeckChangeInDto chosenDeck = deck[0];
				SingletonMono<MatchProxy>.instance.ChosenDeckId = chosenDeck.deckId;
			}

			// Divergence passes the stamina check and then a stage selection request, and starts
			// only when that succeeds. Quest league and special check stamina, then start. Every
			// other type starts with no stamina check.
			switch (SingletonMono<MatchProxy>.instance.matchType)
			{
			case MatchProxy.MatchTypes.Divergence:
				preCost = GetNowCost();
				preRecoveryItemNum = GetRecoveryItem();
				CheckCost(preCost, preRecoveryItemNum,
					() => {
						SingletonMono<DivergenceProxy>.instance.RequestSelectDivergenceStage(
								(_commond, _baseDto) => {
									StartMatch();
								},
								(_param) => {
									bOnNextButtonPressed = false;
								}
							);
					});
				break;
			case MatchProxy.MatchTypes.QuestLeague:
			case MatchProxy.MatchTypes.Special:
				preCost = GetNowCost();
				preRecoveryItemNum = GetRecoveryItem();
				CheckCost(preCost, preRecoveryItemNum, StartMatch);
				break;
			default:
				StartMatch();
				break;
			}
		}

		/// <summary>
		/// A dialog is shown here only for CUSTOM and IGNORE handling. The guard is cleared for
		/// every error, so the player can press next again.
		/// </summary>
		private void MatchStartOnHttpFailed(object param) {
			HttpResponseError err = (HttpResponseError)param;
			switch (err.handling)
			{
				case HttpResponseError.Handling.CUSTOM:
				case HttpResponseError.Handling.IGNORE:
					ShowMatchProxyErrorDialog(err);
					break;
				default:
					break;
			}

			bOnNextButtonPressed = false;
		}

		/// <summary>
		/// INSUFFICIENT_POINTS_BALANCE gets no dialog here. Every other error type goes to
		/// MatchProxy's error dialog.
		/// </summary>
		public static void ShowMatchProxyErrorDialog(HttpResponseError err) {
			switch(err.type) {
			case "INSUFFICIENT_POINTS_BALANCE":
				break;
			default:
				SingletonMono<MatchProxy>.instance.CreateErrorDialog(err);
				break;
			}
		}


		/// <summary>
		/// Ignores completions of other commands. Turns off the input mask switched on in
		/// OnClickUseRecoveryItemDialog. With preCost 3 and two items before, the message receives
		/// 3, the new stamina, 2 and the new item count, in that order.
		/// </summary>
		public void RequestCompletedUseRecoveryItem(HttpCommand command, BaseDto result) {
			if (command != HttpCommand.use_recovery_item) {
				return;
			}
			SingletonMono<MenuCollisionMask>.instance.Off();

			int nowRecoveryItemNum = GetRecoveryItem();
			int nowCost = GetNowCost();

			DialogOk.InitParam param = DialogOk.InitParam.Create(
				DialogBase.InitParam.defaultSize,
				SingletonMono<LocalizationProxy>.instance.GetKey("Match.QuestLeague.Dialog.UseItemTitle"),
				SingletonMono<LocalizationProxy>.instance.GetKey("Match.QuestLeague.Dialog.UseItemMessage", preCost.ToString(), nowCost.ToString(), preRecoveryItemNum.ToString(), nowRecoveryItemNum.ToString()),
				OnClickItemRecoveryDialogButton,
				null,
				"Normal"
			);
			DialogOk.Create(gameObject, param);
		}

		private int GetRecoveryItem() {
			return SingletonMono<UserProxy>.instance.GetRecoveryItemAmount(ConfigRecoveryType.NORMAL);
		}

		/// <summary>
		/// Each type reads its stamina cost from its own config: divergence from the selected
		/// stage, special from the event found by specialMatchStageId. Quest league, exhibition,
		/// friendly and any other type share the selected quest league match config.
		/// </summary>
		private int GetRequiredCost() {
			switch (SingletonMono<MatchProxy>.instance.matchType) {
				case MatchProxy.MatchTypes.Divergence:
					return SingletonMono<DivergenceProxy>.instance.selectedMatchStageConfig.stage.requiredStaminaPoints;
				case MatchProxy.MatchTypes.Special:
					{
						ClientSpecialMatchEvent e = SingletonMono<EventProxy>.instance.FindSpecialMatchEventById(SingletonMono<MatchProxy>.instance.specialMatchStageId);
						return e.requiredStaminaPoints;
					}
				case MatchProxy.MatchTypes.QuestLeague:
				case MatchProxy.MatchTypes.Exhibition:
				case MatchProxy.MatchTypes.Friendly:
				default:
					return SingletonMono<MatchProxy>.instance.selectQuestLeagueMatch.config.requiredStamina;
			}

		}

		private int GetNowCost() {
			return SingletonMono<UserProxy>.instance.GetNowStamina();
		}

		/// <summary>
		/// A cost check is short only when stamina is strictly below the requirement. For example,
		/// stamina 5 against 10 with 2 items offers an item, and with 0 items offers the shop.
		/// Stamina 10 against 10 runs proc. When stamina is short, proc is not run and the chosen
		/// dialog decides what happens next.
		/// </summary>
		private void CheckCost(int _preCost, int _preRecoveryItemNum, Action proc) {
			if (_preCost < GetRequiredCost()) {
				if(_preRecoveryItemNum > 0) {
					DialogYesNo.InitParam param = DialogYesNo.InitParam.Create(
						DialogBase.InitParam.defaultSize,
						SingletonMono<LocalizationProxy>.instance.GetKey("Match.QuestLeague.Dialog.NoStaminaTitle"),
						SingletonMono<LocalizationProxy>.instance.GetKey("Match.QuestLeague.Dialog.NoStaminaItemMessage", _preCost.ToString(), _preRecoveryItemNum.ToString() ),
						OnClickUseRecoveryItemDialog,
						OnClickUseRecoveryItemDialog,
						null,
						null,
						"Normal"
					);
					DialogYesNo.Create(gameObject, param);
				}
				else {
					DialogYesNo.InitParam param = DialogYesNo.InitParam.Create(
						DialogBase.InitParam.defaultSize,
						SingletonMono<LocalizationProxy>.instance.GetKey("Match.QuestLeague.Dialog.NoStaminaTitle"),
						SingletonMono<LocalizationProxy>.instance.GetKey("Match.QuestLeague.Dialog.NoStaminaMessage"),
						OnClickNoStaminaDialog,
						OnClickNoStaminaDialog,
						null,
						null,
						"Normal"
					);
					DialogYesNo.Create(gameObject, param);
				}
			}
			else {
				if (proc != null) {
					proc();
				}
			}
		}

		/// <summary>
		/// 試合開始
		/// </summary>
		private void StartMatch()
		{
			// Friendly matches keep the cached player models for both sides. Every other type
			// clears both caches before the match.
			switch(SingletonMono<MatchProxy>.instance.matchType) {
			case MatchProxy.MatchTypes.Friendly:
				DebugUtils.Log( string.Format("StartMatch:Use NorroLin.PlayerModelCache") );
				break;
			default:
				DebugUtils.Log( string.Format("StartMatch:CLEAR NorroLin.PlayerModelCache") );
				SingletonMono<NorroLin.PlayerModeCacheManager>.instance.ClearCache(MatchDef.TeamSide.Opponent);
				SingletonMono<NorroLin.PlayerModeCacheManager>.instance.ClearCache(MatchDef.TeamSide.Player);
				break;
			}

            // 試合の大きいキャッシュを切る
            SingletonMono<PlayerItemManager>.instance.ClearCachedSingleTexture();

            // Both callbacks are set before the request, so its result reaches
            // OnStartRequestComplete or MatchStartOnHttpFailed.
            SingletonMono<MatchProxy>.instance.SetCompleteCallback(OnStartRequestComplete);
			SingletonMono<MatchProxy>.instance.SetFailedCallback(MatchStartOnHttpFailed);
			SingletonMono<MatchProxy>.instance.StartMatch();
		}

		#region callback
		/// <summary>
		/// Runs after the used-item dialog is dismissed. It reads stamina and items again and
		/// repeats CheckCost, so if stamina is still short the stamina dialogs appear again.
		/// Divergence again needs the stage selection to succeed before the match starts.
		/// </summary>
		public void OnClickItemRecoveryDialogButton(object param) {
			DialogBase.CurrentClose();

			// あるのはもう分かっている
			preCost = GetNowCost();
			preRecoveryItemNum = GetRecoveryItem();

			switch (SingletonMono<MatchProxy>.instance.matchType)
			{
			case MatchProxy.MatchTypes.Divergence:
				CheckCost(preCost, preRecoveryItemNum,
					() => {
						SingletonMono<DivergenceProxy>.instance.RequestSelectDivergenceStage(
							(_commond, _baseDto) => {
								StartMatch();
							},
							(_param) => {
								bOnNextButtonPressed = false;
							}
						);
					});
				break;
			default:
				CheckCost(preCost, preRecoveryItemNum, StartMatch);
				break;
			}

		}

		/// <summary>
		/// The right button closes the dialog, masks input until RequestCompletedUseRecoveryItem
		/// runs, and asks ItemProxy to use an item. Any other button only clears the next-button
		/// guard.
		/// </summary>
		private void OnClickUseRecoveryItemDialog(object param)
		{
			DialogBase.ButtonPosition type = (DialogBase.ButtonPosition)param;
			
			switch (type)
			{
			case DialogBase.ButtonPosition.Right:
				DialogBase.CurrentClose();
				SingletonMono<MenuCollisionMask>.instance.On();
				SingletonMono<ItemProxy>.instance.SetCompleteCallback(RequestCompletedUseRecoveryItem);
				SingletonMono<ItemProxy>.instance.RequestUseRecoveryItem();
				break;
			default:
				bOnNextButtonPressed = false;
				break;
			}
		}
		#endregion callback

		/// <summary>
		/// Uses the current scene's SceneMatchSetting to change scene when it has one, and falls
		/// back to SceneManager.ChangeScene otherwise.
		/// </summary>
		private void ChangeScene( SceneManager.SceneName next )
		{
			GameObject obj = SingletonMono<SceneManager>.instance.GetNowSceneGameObject();
			SceneMatchSetting scene = obj.GetComponent<SceneMatchSetting>();

			if (scene != null)
			{
				scene.ChangeScene(next);
			}
			else
			{
				SingletonMono<SceneManager>.instance.ChangeScene(next, true);
			}
		}

		/// <summary>
		/// When the start response has no stadium, it sets a British stadium with SUNNY_0 lighting
		/// in MatchWork; in the shown code every match type gets these same values. A null response
		/// is left alone.
		/// </summary>
		public static void FallbackStadiumInfo() {
			var dto = (StartMatchOutDto)SingletonMono<MatchProxy>.instance.StartMatchOutDto;
			if (dto != null && dto.stadium == null) {
				DebugUtils.Log( "!!!!! NOTHING STADIUM SETTINGS !!!!!" );
				switch (SingletonMono<MatchProxy>.instance.matchType) {
				case MatchProxy.MatchTypes.QuestLeague:
					SingletonMono<NorroLin.MatchWork>.instance.stadiumType = NorroLin.StadiumType.BRITISH;
					SingletonMono<NorroLin.MatchWork>.instance.stdaiumLightingType = StadiumLightingType.SUNNY_0;
					break;
				case MatchProxy.MatchTypes.Exhibition:
					SingletonMono<NorroLin.MatchWork>.instance.stadiumType = NorroLin.StadiumType.BRITISH;
					SingletonMono<NorroLin.MatchWork>.instance.stdaiumLightingType = StadiumLightingType.SUNNY_0;
					break;
				case MatchProxy.MatchTypes.Friendly:
				case MatchProxy.MatchTypes.Special:
				case MatchProxy.MatchTypes.Pvp:
				default:
					SingletonMono<NorroLin.MatchWork>.instance.stadiumType = NorroLin.StadiumType.BRITISH;
					SingletonMono<NorroLin.MatchWork>.instance.stdaiumLightingType = StadiumLightingType.SUNNY_0;
					break;
				}
			}
		}

		/// <summary>
		/// Runs when the start request succeeds. It resets the side flag for the next visit, fills
		/// in the stadium if needed, advances any tutorial, then loads the match scene.
		/// </summary>
		private void OnStartRequestComplete( HttpCommand command, BaseDto result ) {
			DebugUtils.Log( "Match started!" );

			// this is first time of each match
			isFirstVisited = false;

			FallbackStadiumInfo();

			SceneManager.SceneName next = SceneManager.SceneName.NorroLin;

			SingletonMono<TutorialHelper>.instance.ProgressTutorialIfTutorialMode();

			ChangeScene( next );
		}
		#endregion implemented abstract members of GameMenuBase

		void OnDestroy()
		{
			// Destroys the WidgetTeamDeck component held in widgetTeamDeck when this menu is
			// destroyed.
			MonoBehaviour.Destroy(widgetTeamDeck);
		}
	}
}
