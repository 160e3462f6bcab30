/*
 * Holds the players chosen for transfer, estimates the training points the transfer would yield,
 * and sends the transfer request to the server. Callers fill the selection with
 * SetPlayersToTransfer or ExecuteSinglePlayerTransfer, then read GetTotalTP and the warning checks
 * while the selection is held, and then call ExecuteTransfer. On success, the returned bonus item
 * ids are kept for GetBonusItemsIds and the selection is cleared. The estimate combines
 * master-data rates for each rarity star count, player level, mastered kadai bonuses and the first
 * cached transfer event's coefficient. Failures go once to a registered requestFailed handler;
 * with no handler, some failures show an error dialog that leads back to the title scene.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Torravan;

public class TransferProxy : global::BaseProxy<TransferProxy>
{
	/// <summary>
	/// Full player objects for the current selection; null means nothing is selected. Only
	/// SetPlayersToTransfer fills it, and ExecuteSinglePlayerTransfer leaves it untouched.
	/// </summary>
	FOX3api.Player[] playersToTransfer;
	/// <summary>
	/// Inventory ids that are actually sent in the request, kept beside playersToTransfer;
	/// ExecuteSinglePlayerTransfer replaces only this list.
	/// </summary>
	List<int> playersToTransferIds = new List<int>();
	/// <summary>
	/// Bonus item ids from the last successful transfer response; ResetProxy does not clear them.
	/// </summary>
	List<int> bonusItems;
	
	public static TransferProxy Create (GameObject go)
	{
		TransferProxy proxy = go.AddComponent<TransferProxy> ();
		proxy.InitProxy ();
		return proxy;
	}

	protected override void InitProxy ()
	{
		HttpSendRequest.Options httpOptions = new HttpSendRequest.Options (HttpSendRequest.Options.HIDE_SPINNER);
		httpSendRequest = HttpSendRequest.Create (getHttpGameObject (), OnHttpSuccess, OnHttpFailed, httpOptions);
	}
	
	private void OnHttpSuccess (FOX3api.BaseDto param)
	{
		FOX3api.PlayerTransferOutDto player = param as FOX3api.PlayerTransferOutDto;
		// Bonus items are stored before listeners run, so a requestCompleted listener can already
		// read GetBonusItemsIds.
		bonusItems = player.bonusItems;
		if (requestCompleted != null) {
			this.requestCompleted (httpSendRequest.lastCommand, player);
		}
		// Clearing the selection after a success means GetTotalTP must be read before the response
		// arrives, or it will find no selection and return 0.
		ResetProxy ();
	}	
	
	private void OnHttpFailed (FOX3api.BaseDto param)
	{
		HttpResponseError response = param as HttpResponseError;
		if (requestFailed != null) {
			this.requestFailed (response);
			// The handler is dropped after one use, so a later failure with no new handler falls
			// through to the dialog branch.
			this.requestFailed = null;
		} else {
			// A dialog is shown only for CUSTOM or IGNORE handling; any other handling value does
			// nothing here.
			if (response.handling == HttpResponseError.Handling.CUSTOM || response.handling == HttpResponseError.Handling.IGNORE) {
				DialogOk.InitParam param2 = DialogOk.InitParam.Create (DialogBase.InitParam.defaultSize,
					SingletonMono<LocalizationProxy>.instance.GetKey ("Common.ErrorTitle"),
					response.message,
					this.OnClickDialogButton,
					null,
					"Normal");
				
				DialogOk.Create (gameObject, param2);
			}	
		}
	}
	
	public void OnClickDialogButton (System.Object param)
	{
		Debug.Log ("OnClickDialogButton:" + param);
		// Closing the dialog runs DialogCloseCallback, which switches to the Title scene.
		DialogBase.currentDialog.Close (DialogCloseCallback);
	}
	
	public void DialogCloseCallback (System.Object param)
	{
		CommMarkPanel.instance.SetDispForceOff (false);
		SceneManager.instance.ChangeScene (SceneManager.SceneName.Title, true);
	}
	
	/// <summary>
	/// For each player, tp = (baseTP + level × bonusPerLv + kadai bonus) × coefficient, cut to an
	/// int before summing. For example, baseTP 100, level 10, bonusPerLv 5, kadai bonus 30 and
	/// coefficient 1.5 give (100 + 50 + 30) × 1.5 = 270. Returns 0 when nothing is selected.
	/// </summary>
	public int GetTotalTP ()
	{
		int totalTp = 0;
		global::ServerMasterDatabase db = global::ServerMasterData.GetDatabase ();
		for (int i=0; playersToTransfer != null && i<playersToTransfer.Length; i++) {
			FOX3api.Player player = playersToTransfer [i];
			FOX3api.ConfigRarity cr = PlayerProxy.instance.GetConfigRarityForId (player.rarity);
			FOX3api.ConfigTransferTrainingPoints tf = GetTransferItem (db, cr.stars);
			List<global::KadaiProxy.PlayerKadai> kadais = KadaiProxy.instance.GetMasteredPlayerKadaisFromPlayer (player);
			int kadaiBonus = GetKadaiBonusForPlayerKadais (kadais);
			int tp = (int)((tf.baseTP + player.level * tf.bonusPerLv + kadaiBonus) * GetTransferCoefficient ());
			totalTp += tp;
		}
	
		return totalTp;
	}
	
	/// <summary>
	/// Each mastered kadai adds the masterBonusTP of the first config row whose raretyId equals
	/// that kadai's rarity; a kadai with no matching row adds nothing.
	/// </summary>
	int GetKadaiBonusForPlayerKadais (List<global::KadaiProxy.PlayerKadai> kadais)
	{
		int bonusTp = 0;
		global::ServerMasterDatabase db = global::ServerMasterData.GetDatabase ();
		for (int i=0; i<kadais.Count; i++) {
			for (int j = 0; j < db.ConfigTransfer.configTransferKadaiTrainingPoints.Count; j++) {
				if (db.ConfigTransfer.configTransferKadaiTrainingPoints [j].raretyId == kadais [i].rarity) {
					bonusTp += db.ConfigTransfer.configTransferKadaiTrainingPoints [j].masterBonusTP;
					break;
				}
			}
		}
		
		return bonusTp;
	}
	
	/// <summary>
	/// Returns the first row whose raretyLevel equals the given star count, or null when none
	/// matches.
	/// </summary>
	FOX3api.ConfigTransferTrainingPoints GetTransferItem (global::ServerMasterDatabase db, int rarity)
	{
		foreach (FOX3api.ConfigTransferTrainingPoints item in db.ConfigTransfer.configTransferTrainingPoints) {
			if (item.raretyLevel == rarity) {
				return item;
			}
		}
		return null;
	}

	float GetTransferCoefficient ()
	{
		List<FOX3api.ClientTransferEvent> transferEvents = EventProxy.instance.GetCachedEvents ().events.transferEvents;
		// Only the first cached transfer event counts; with no events the coefficient is 1.
		return transferEvents != null && transferEvents.Count > 0 ? transferEvents [0].coefficient : 1;
	}

	protected override void DestroyProxy ()
	{
	}
	
	protected override void ResetProxy ()
	{
		playersToTransferIds = new List<int> ();
		playersToTransfer = null;
	}
	
	public void ExecuteSinglePlayerTransfer (FOX3api.Player player)
	{
		playersToTransferIds = new List<int> ();
		playersToTransferIds.Add (player.inventoryId);
		ExecuteTransfer ();
	}
	
	public void ExecuteTransfer ()
	{		
		// An empty id list sends nothing, so calling this after ResetProxy has no effect.
		if (playersToTransferIds.Count > 0) {
			FOX3api.PlayerTransferInDto inDto = new FOX3api.PlayerTransferInDto ();
			inDto.transferedPlayersInventoryId = playersToTransferIds;
			httpSendRequest.Send<FOX3api.PlayerTransferOutDto> (HttpCommand.player_transfer, inDto);
		}
	}
	
	public void SetPlayersToTransfer (FOX3api.Player[] players)
	{
		playersToTransfer = players;
		playersToTransferIds = new List<int> ();
		// players must not be null, because the loop enumerates it.
		foreach (var player in playersToTransfer) {
			playersToTransferIds.Add (player.inventoryId);
		}
	}
	
	public FOX3api.Player[] GetPlayersToTransfer ()
	{
		// A null selection is replaced with an empty array, so callers never get null.
		if (playersToTransfer == null) {
			playersToTransfer = new FOX3api.Player[0];
		}
		
		return playersToTransfer;
	}
	
	public bool IsLocalPlayerTransferrable (FOX3api.Player player)
	{
		bool checkPlayerInDeck = !PlayerProxy.instance.IsPlayerInLocalDeck (player);
		return checkPlayerInDeck;
	}

	public bool HasRelevantPlayers ()
	{
		FOX3api.Player[] players = GetPlayersToTransfer ();
		bool allowed = false;
	
		for (int i = 0; i < players.Length; i++) {
			FOX3api.ConfigRarity cr = PlayerProxy.instance.GetConfigRarityForId (players [i].rarity);
			bool isCoach = PlayerProxy.isPlayerCoach (PlayerProxy.instance.GetPlayerByConfigId (players [i].id));
			// Coaches must exceed WARNING_RARITY_LEVEL stars, while other players only need to
			// reach it; one qualifying player is enough to return true.
			bool checkRarity = (isCoach) ? cr.stars > PlayerProxy.WARNING_RARITY_LEVEL
										: cr.stars >= PlayerProxy.WARNING_RARITY_LEVEL;
			if (checkRarity) {		
				allowed = true;
				break;
			}
		}
		
		return allowed;
	}
	
	public bool HasHighRarityKadai ()
	{
		FOX3api.Player[] players = GetPlayersToTransfer ();
		for (int i = 0; i < players.Length; i++) {
			if (PlayerProxy.instance.PlayerHasRarityKadai (players [i], EvolutionProxy.WARNING_KADAI_RARITY_LEVEL)) {
				return true;
			}	
		}
		
		return false;
	}
	
	public void ResetPlayersList ()
	{
		ResetProxy ();
	}
	
	public List<int> GetBonusItemsIds ()
	{
		return bonusItems;
	}
}
