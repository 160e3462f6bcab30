using UnityEngine;
using System;
using System.Collections.Generic;
using FOX3api;
using Torravan;

/// <summary>
/// Challenge mode: the kadai chosen for the challenge, the status report of the running challenge,
/// and the requests of each challenge step (start, training, rest, specials, shuffle, discontinue).
/// </summary>
public class ChallengeProxy : BaseProxy<ChallengeProxy>
{
	/// <summary>
	/// Which training plates changed since the screen was last built: one plate, all of them
	/// (after a shuffle), or none.
	/// </summary>
	public enum ChangeTraining
	{
		None,
		Index0,
		Index1,
		Index2,
		All,
	}

	/// <summary>
	/// What the training select screen shows when a special is used.
	/// </summary>
	public enum SpecialIconReaction
	{
		None,
		Training,
		Rest,
		Day,
	}

	/// <summary>
	/// A kadai taken into the challenge, with its XP and achieved state before the last training.
	/// </summary>
	public class ChallengeKadai
	{
		public KadaiProxy.PlayerKadai playerKadai;
		public int preXp;
		public bool preAchieved;

		public ChallengeKadai(KadaiProxy.PlayerKadai playerKadai)
		{
			this.playerKadai = playerKadai;
		}
	}

	/// <summary>
	/// A special of the challenge story: its condition (turns) and its effect.
	/// </summary>
	public class ChallengeSpecialInfo
	{
		public int id;
		public ConfigChallengeSpecialTurns turns;
		public ConfigChallengeSpecialEffect effect;
	}

	/// <summary>
	/// XP gained by one training of a challenge kadai.
	/// </summary>
	public class XpCalc
	{
		public readonly KadaiProxy.PlayerKadai playerKadai;
		public readonly int trainingPts;
		public readonly int preXp;
		public readonly bool preAchieved;
		public readonly int xp;
		public readonly bool achieved;

		public XpCalc(KadaiProxy.PlayerKadai playerKadai, int trainingPts, int preXp, bool preAchieved)
		{
			this.playerKadai = playerKadai;
			this.trainingPts = trainingPts;
			this.preXp = preXp;
			this.preAchieved = preAchieved;
			this.xp = GetKadaiXpWithPsuedo(playerKadai);
			this.achieved = playerKadai.kadai != null && (playerKadai.kadai.achieved || playerKadai.kadai.psuedoXpAchieved);
		}
	}

	public ChallengeStatusOutDto challengeStatusOutDto;
	public FinalizeChallengeOutDto finalizeChallengeOutDto;
	public KadaiTrainingOutDto kadaiTrainingOutDto;
	public TrainingOption selectedTrainingOption;
	public XpCalc xpCalc;

	public ChangeTraining ChallengeChangeTraining { get; set; }
	public ChallengeKadai TrainingChallengeKadai { get; set; }

	private List<ChallengeKadai> selectedChallengeKadaiList = new List<ChallengeKadai>();
	private List<ChallengeKadai> preSelectedChallengeKadaiList = new List<ChallengeKadai>();
	private Dictionary<int, ChallengeSpecialInfo> specialInfoCache;

	/// <summary>
	/// The kadai of the running challenge.
	/// </summary>
	public List<ChallengeKadai> SelectedChallengeKadaiList
	{
		get { return selectedChallengeKadaiList; }
	}

	/// <summary>
	/// The kadai list as it was when the challenge started or was resumed; kept after the challenge
	/// ends, for the result screen.
	/// </summary>
	public List<ChallengeKadai> PreSelectedChallengeKadaiList
	{
		get { return preSelectedChallengeKadaiList; }
	}

	public static ChallengeProxy Create(GameObject go)
	{
		ChallengeProxy proxy = go.AddComponent<ChallengeProxy>();
		proxy.InitProxy();
		return proxy;
	}

	protected override void InitProxy()
	{
		httpSendRequest = HttpSendRequest.Create(getHttpGameObject(), OnHttpSuccess, OnHttpFailed);
	}

	protected override void ResetProxy()
	{
	}

	protected override void DestroyProxy()
	{
	}

	private void OnHttpSuccess(BaseDto param)
	{
		DebugUtils.Log("ChallengeProxy:OnHttpSuccess");
		HttpCommand command = httpSendRequest.lastCommand;
		if (param is ChallengeStatusOutDto)
		{
			challengeStatusOutDto = (ChallengeStatusOutDto)param;
		}
		else if (param is KadaiTrainingOutDto)
		{
			kadaiTrainingOutDto = (KadaiTrainingOutDto)param;
		}
		else if (param is FinalizeChallengeOutDto)
		{
			finalizeChallengeOutDto = (FinalizeChallengeOutDto)param;
		}
		if (command == HttpCommand.start_challenge)
		{
			// The kadai has moved into the training slot: it is found there again.
			ResumePlayerKadai(challengeStatusOutDto.report);
		}
		if (command == HttpCommand.discontinue_challenge || command == HttpCommand.finalize_challenge)
		{
			// The challenge is over: its player is free again.
			selectedChallengeKadaiList = new List<ChallengeKadai>();
			TrainingChallengeKadai = null;
		}
		if (requestCompleted != null)
		{
			requestCompleted(command, param);
		}
	}

	private void OnHttpFailed(BaseDto param)
	{
		DebugUtils.Log("ChallengeProxy:OnHttpFailed");
		if (requestFailed != null)
		{
			requestFailed(param);
		}
	}

	#region requests

	public void RequestChallengeStatus()
	{
		httpSendRequest.Send<ChallengeStatusOutDto>(HttpCommand.challenge_status, new ChallengeStatusInDto());
	}

	/// <summary>
	/// Uses the specials named in the request; the answer is a new challenge status.
	/// </summary>
	public void RequestChallengeSpecial(ChallengeStatusInDto request)
	{
		httpSendRequest.Send<ChallengeStatusOutDto>(HttpCommand.challenge_status, request);
	}

	public void RequestStartChallenge(StartChallengeInDto request)
	{
		preSelectedChallengeKadaiList = new List<ChallengeKadai>(selectedChallengeKadaiList);
		finalizeChallengeOutDto = null;
		httpSendRequest.Send<ChallengeStatusOutDto>(HttpCommand.start_challenge, request);
	}

	public void RequestKadaiTraining(KadaiTrainingInDto request)
	{
		kadaiTrainingOutDto = null;
		httpSendRequest.Send<KadaiTrainingOutDto>(HttpCommand.kadai_training, request);
	}

	public void RequestRestChallenge(RestChallengeInDto request)
	{
		httpSendRequest.Send<RestChallengeOutDto>(HttpCommand.rest_challenge, request);
	}

	/// <summary>
	/// Draws a new training menu for the current turn.
	/// </summary>
	public void RequestShuffleChallenge()
	{
		httpSendRequest.Send<ChallengeStatusOutDto>(HttpCommand.challenge_shuffling, null);
	}

	public void RequestDiscontinueChallenge()
	{
		httpSendRequest.Send<FinalizeChallengeOutDto>(HttpCommand.discontinue_challenge, null);
	}

	/// <summary>
	/// Ends the challenge whose last day is over or whose kadai is mastered; the kadai keeps the XP
	/// the challenge brought.
	/// </summary>
	public void RequestFinalizeChallenge()
	{
		httpSendRequest.Send<FinalizeChallengeOutDto>(HttpCommand.finalize_challenge, null);
	}

	#endregion

	#region challenge kadai

	/// <summary>
	/// Rebuilds the challenge kadai (and the chosen story) from the status report of a challenge
	/// just started or left running.
	/// </summary>
	public void ResumePlayerKadai(ChallengeStatusReport report)
	{
		if (report == null || report.kadaiSelectedForTraining == null)
		{
			return;
		}
		KadaiSelectedForTraining selected = report.kadaiSelectedForTraining;
		Player player = SingletonMono<PlayerProxy>.instance.GetLocalPlayer(selected.playerInvId);
		if (player == null)
		{
			DebugUtils.LogWarning("ResumePlayerKadai: player not found: " + selected.playerInvId);
			return;
		}
		int kadaiId = (selected.kadaiSkillId != 0) ? selected.kadaiSkillId : selected.kadaiId;
		KadaiProxy.PlayerKadai playerKadai = FindPlayerKadai(player, kadaiId, selected.kadaiSkill);

		selectedChallengeKadaiList = new List<ChallengeKadai>();
		selectedChallengeKadaiList.Add(new ChallengeKadai(playerKadai));
		preSelectedChallengeKadaiList = new List<ChallengeKadai>(selectedChallengeKadaiList);

		ServerMasterDatabase database = ServerMasterData.GetDatabase();
		if (database != null && database.ConfigKadaiSystem != null && database.ConfigKadaiSystem.configChallengeStory != null)
		{
			ConfigChallengeStory story = database.ConfigKadaiSystem.configChallengeStory.Find(s => s.id == report.challengeId);
			if (story != null)
			{
				SingletonMono<MatchProxy>.instance.selectedChallengeStory = story;
			}
		}
	}

	private KadaiProxy.PlayerKadai FindPlayerKadai(Player player, int kadaiId, bool isSkill)
	{
		KadaiProxy kadaiProxy = SingletonMono<KadaiProxy>.instance;
		List<KadaiProxy.PlayerKadai> candidates = isSkill ? kadaiProxy.GetSkillsFromPlayer(player) : kadaiProxy.GetPlayerKadaisFromPlayer(player);
		KadaiProxy.PlayerKadai found = new KadaiProxy.PlayerKadai();
		bool hasFound = false;
		for (int i = 0; i < candidates.Count; i++)
		{
			if (candidates[i].kadaiId != kadaiId)
			{
				continue;
			}
			found = candidates[i];
			hasFound = true;
			// The kadai in training is the one the challenge trains.
			if (found.slotId == KadaiProxy.TRAINING_SLOT)
			{
				break;
			}
		}
		if (!hasFound)
		{
			ConfigKadaiItem configKadaiItem = kadaiProxy.GetConfigKadaiItemById(kadaiId);
			found.player = player;
			found.kadaiId = kadaiId;
			found.slotId = KadaiProxy.TRAINING_SLOT;
			found.kadai = kadaiProxy.GetKadaiFromPlayerKadais(player, kadaiId);
			if (configKadaiItem != null)
			{
				found.configKadaiItem = configKadaiItem;
				found.configKadaiItemRarity = kadaiProxy.GetConfigKadaiItemRarityById(configKadaiItem.rarity);
				found.rarity = configKadaiItem.rarity;
				found.type = configKadaiItem.category;
			}
		}
		found.isSkill = isSkill;
		return found;
	}

	public KadaiSelectedForTraining MakeKadaiSelectedForTrainingFromChallengeKadai(ChallengeKadai challengeKadai)
	{
		KadaiProxy.PlayerKadai playerKadai = challengeKadai.playerKadai;
		KadaiSelectedForTraining selected = new KadaiSelectedForTraining();
		selected.kadaiId = playerKadai.kadaiId;
		selected.kadaiSkill = playerKadai.isSkill;
		selected.kadaiSkillId = playerKadai.kadaiId;
		selected.playerInvId = (playerKadai.player != null) ? playerKadai.player.inventoryId : 0;
		return selected;
	}

	/// <summary>
	/// Index in SelectedChallengeKadaiList of the kadai that the training report names; the first
	/// one if none matches.
	/// </summary>
	public int GetChallengeKadaiBySkillIdAndPlayerInvId(KadaiSelectedForTraining trainee)
	{
		int kadaiId = (trainee.kadaiSkillId != 0) ? trainee.kadaiSkillId : trainee.kadaiId;
		for (int i = 0; i < selectedChallengeKadaiList.Count; i++)
		{
			KadaiProxy.PlayerKadai playerKadai = selectedChallengeKadaiList[i].playerKadai;
			if (playerKadai.player != null && playerKadai.player.inventoryId == trainee.playerInvId && playerKadai.kadaiId == kadaiId)
			{
				return i;
			}
		}
		DebugUtils.LogWarning("GetChallengeKadaiBySkillIdAndPlayerInvId: no match for " + kadaiId + "/" + trainee.playerInvId);
		return 0;
	}

	/// <summary>
	/// The player of the running challenge, as the local player list holds it now; null when no
	/// challenge runs.
	/// </summary>
	public Player GetCurrentChallengePlayer()
	{
		if (selectedChallengeKadaiList.Count == 0 || selectedChallengeKadaiList[0].playerKadai.player == null)
		{
			return null;
		}
		int inventoryId = selectedChallengeKadaiList[0].playerKadai.player.inventoryId;
		Player player = SingletonMono<PlayerProxy>.instance.GetLocalPlayer(inventoryId);
		return player ?? selectedChallengeKadaiList[0].playerKadai.player;
	}

	public bool IsChallengePlayer(int inventoryId)
	{
		Player player = GetCurrentChallengePlayer();
		return player != null && player.inventoryId == inventoryId;
	}

	/// <summary>
	/// True for the challenge player, or a player whose kadai in training is taken into a challenge.
	/// </summary>
	public bool IsChallengeInTrainingKadai(Player player)
	{
		if (player == null)
		{
			return false;
		}
		if (player.inTrainingKadai != null && player.inTrainingKadai.inChallenge)
		{
			return true;
		}
		return IsChallengePlayer(player.inventoryId);
	}

	/// <summary>
	/// XP of the kadai counting the pseudo XP of the challenge.
	/// </summary>
	public static int GetKadaiXpWithPsuedo(KadaiProxy.PlayerKadai playerKadai)
	{
		if (playerKadai.kadai == null)
		{
			return 0;
		}
		return playerKadai.kadai.xp + playerKadai.kadai.psuedoXp;
	}

	public string GetKadaiIconSpriteName(int rarityNo, bool isUnique)
	{
		return string.Format("ChallengeKadaiIcon_{0}{1}", isUnique ? "Unique" : "Order", rarityNo);
	}

	#endregion

	#region master data

	public ConfigTrainingSettings GetConfigTrainingSettings(int id)
	{
		ServerMasterDatabase database = ServerMasterData.GetDatabase();
		if (database == null || database.ConfigKadaiSystem == null || database.ConfigKadaiSystem.configTrainingSettings == null)
		{
			return null;
		}
		return database.ConfigKadaiSystem.configTrainingSettings.Find(s => s.id == id);
	}

	/// <summary>
	/// The special of that id (its turns entry) with its effect; null if there is none.
	/// </summary>
	public ChallengeSpecialInfo GetChallengeSpecialInfo(int id)
	{
		if (specialInfoCache == null)
		{
			ServerMasterDatabase database = ServerMasterData.GetDatabase();
			if (database == null || database.ConfigKadaiSystem == null || database.ConfigKadaiSystem.configChallengeSpecialTurns == null)
			{
				return null;
			}
			var effects = new Dictionary<int, ConfigChallengeSpecialEffect>();
			if (database.ConfigKadaiSystem.configChallengeSpecialEffect != null)
			{
				foreach (var effect in database.ConfigKadaiSystem.configChallengeSpecialEffect)
				{
					effects[effect.id] = effect;
				}
			}
			specialInfoCache = new Dictionary<int, ChallengeSpecialInfo>();
			foreach (var turns in database.ConfigKadaiSystem.configChallengeSpecialTurns)
			{
				var info = new ChallengeSpecialInfo();
				info.id = turns.id;
				info.turns = turns;
				effects.TryGetValue(turns.effectId, out info.effect);
				specialInfoCache[turns.id] = info;
			}
		}
		ChallengeSpecialInfo ret;
		specialInfoCache.TryGetValue(id, out ret);
		return ret;
	}

	/// <summary>
	/// Effects on training show on the training plates (or the match), a full stamina recovery
	/// works like a rest, and extra turns add days to the road.
	/// </summary>
	public static SpecialIconReaction GetSpecialIconReaction(ChallengeSpecialInfo info)
	{
		if (info == null || info.effect == null)
		{
			return SpecialIconReaction.None;
		}
		switch (info.effect.effectType)
		{
		case ChallengeSpecialEffectType.XP_TRAIN_AND_MATCH:
		case ChallengeSpecialEffectType.STAMINA_CONSUMPTION:
		case ChallengeSpecialEffectType.ACCIDENT_RATE_HALF:
		case ChallengeSpecialEffectType.ACCIDENT_RATE_ZERO:
		case ChallengeSpecialEffectType.GUARANTEED_EXCELLENT:
			return SpecialIconReaction.Training;
		case ChallengeSpecialEffectType.FULL_STAMINA_RECOVERY:
			return SpecialIconReaction.Rest;
		case ChallengeSpecialEffectType.EXTEND_TURN:
			return SpecialIconReaction.Day;
		}
		return SpecialIconReaction.None;
	}

	#endregion

	/// <summary>
	/// Builds the 3D training scene of the challenge player, if it is not there yet.
	/// </summary>
	public void TrainingJuegoSteup()
	{
		if (SingletonMono<TrainingJuegoSceneManager>.instance != null)
		{
			return;
		}
		TrainingJuegoSceneManager.Create(GetCurrentChallengePlayer());
	}
}
