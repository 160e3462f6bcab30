/*
 * Runs a player-training session: pick the player to train, choose partner cards to use up,
 * preview locally the experience to be gained and the training-point cost, then send a real or
 * preview training request. SetTrainingPlayer must run before most other members, since it loads
 * the level and rarity-bonus tables from master data once and snapshots the player's level,
 * experience and stats for showing progress later. Server results are kept in the static
 * lastTrainedResult and passed on through the inherited requestCompleted or requestFailed. The
 * level helpers read experience thresholds keyed by "rarity_level" and work out progress as the
 * fraction between one level's threshold and the next.
 */
using UnityEngine;
using System;
using FOX3api;
using System.Collections.Generic;
using Torravan;

public class TrainingProxy : BaseProxy<TrainingProxy>
{
	//Store the level and experience of the player to train for calculate the normalized experience.
	private int prevExperience = 0;
	/// <summary>
	/// Level and experience before training, together with the normalized progress taken from them,
	/// are kept for comparison with the result.
	/// </summary>
	private int prevLevel = 0;
	private float normalizedPrevExperience = 0;
	/// <summary>
	/// Static, so every instance sees it. It is cleared by a failed request and by ResetProxy, and
	/// the accessors that read trainedPlayer from it need a successful player_training first.
	/// </summary>
	private static PlayerTrainingOutDto lastTrainedResult = null;
	private PlayerStats beforeStats = null;
	private bool showTrainedPlayerImmediately;

	/// <summary>
	/// Keyed as rarity + "_" + level, so rarity 3 at level 12 is "3_12".
	/// </summary>
	private Dictionary<string, ConfigCardLevelsPerRarity> configLevelsPerRarity;
	private Dictionary<int, ConfigTrainingRarityBonus> configBonusByRarity;
	/// <summary>
	/// Highest rarity seen while loading the level table.
	/// </summary>
	private int maxRarity = 0;

	/// <summary>
	/// -1 means no player is selected, and CanDoTraining then returns false.
	/// </summary>
	private int trainedPlayerInventoryId = -1;
	public Player trainingPlayer = null;
	private List<int> partnerInventories = new List<int>();

	public static TrainingProxy Create(GameObject go)
	{
		TrainingProxy proxyHttp = go.AddComponent<TrainingProxy>();
		proxyHttp.InitProxy();
		return proxyHttp;
	}

	public PlayerStats BeforeStats
	{
		get
		{
			return beforeStats;
		}
	}
	public int TrainedPlayerInventoryId
	{
		get
		{
			return trainedPlayerInventoryId;
		}
	}
	public bool ShowTrainedPlayerImmediately
	{
		get
		{
			return showTrainedPlayerImmediately;
		}
		set
		{
			showTrainedPlayerImmediately = value;
		}
	}

	protected override void InitProxy()
	{
		// Requests sent from this proxy do not show the loading spinner.
		var disableSpinner = new HttpSendRequest.Options(HttpSendRequest.Options.HIDE_SPINNER);
		httpSendRequest = HttpSendRequest.Create(getHttpGameObject(), OnHttpSuccess, OnHttpFailed, disableSpinner);
	}

	public void SetTrainingPlayer(int playerInventoryId)
	{
		//Only load the configs when training is requested, but don't load them if this method is called
		//again when going to the combine screen and back to the training screen again.
		if (configLevelsPerRarity == null)
		{
			ServerMasterDatabase db = ServerMasterData.GetDatabase();
			configLevelsPerRarity = new Dictionary<string, ConfigCardLevelsPerRarity>();
			// Entries with the same key overwrite earlier ones, so the last one in the list wins.
			db.ConfigCardTable.configCardLevelsPerRarity.ForEach(delegate(ConfigCardLevelsPerRarity obj) { configLevelsPerRarity[obj.rarity + "_" + obj.level] = obj; if (obj.rarity > maxRarity) { maxRarity = obj.rarity; } } );
			configBonusByRarity = new Dictionary<int, ConfigTrainingRarityBonus>();
			db.ConfigTraining.configTrainingRarityBonus.ForEach(delegate(ConfigTrainingRarityBonus obj) { configBonusByRarity[obj.rarity] = obj; });
		}
		trainedPlayerInventoryId = playerInventoryId;
		// The stats are captured before any request, so BeforeStats and the prev* values describe
		// the player before training.
		trainingPlayer = SingletonMono<PlayerProxy>.instance.GetLocalPlayer(trainedPlayerInventoryId);
		prevExperience = trainingPlayer.experience;
		prevLevel = trainingPlayer.level;
		beforeStats = trainingPlayer.parameters.CloneStats();
		normalizedPrevExperience = GetNormalizedExperienceForLevel(prevLevel, prevExperience);
	}

	public void SetTrainingPlayerAndShowImmediately(int playerInventoryId)
	{
		ShowTrainedPlayerImmediately = true;
		SetTrainingPlayer(playerInventoryId);
	}

	public void SetTrainingPartners(List<int> partnersIds)
	{
		// The caller's list is kept by reference, so later changes by the caller, and the Clear in
		// ResetProxy, act on that same list.
		partnerInventories = partnersIds;
	}

	public List<int> GetTrainingPartners()
	{
		return partnerInventories;
	}

	public void TrainPlayer(bool isPreview = false)
	{
		if (trainingPlayer == null)
		{
			return;
		}
		var args = new PlayerTrainingInDto();
		args.trainedPlayerInventoryId = trainedPlayerInventoryId;
		args.usedPlayersInventoryId = partnerInventories;
		// A preview goes to a separate command, and its success handling leaves lastTrainedResult
		// and trainingPlayer unchanged.
		HttpCommand c = isPreview ? HttpCommand.player_training_preview : HttpCommand.player_training;
		httpSendRequest.Send<PlayerTrainingOutDto>(c, args);
	}

	private void OnHttpSuccess(BaseDto param)
	{
		Debug.Log("TrainingSuccess:OnHttpSuccess");

		PlayerTrainingOutDto dto = null;
		switch (httpSendRequest.lastCommand)
		{
		case HttpCommand.player_training:
			dto = param as PlayerTrainingOutDto;
			lastTrainedResult = param as PlayerTrainingOutDto;
			// After a real training, trainingPlayer becomes the player the server returned.
			trainingPlayer = lastTrainedResult.trainedPlayer;
			break;
		case HttpCommand.player_training_preview:
			dto = param as PlayerTrainingOutDto;
			// If a preview reply has no trained player, the current one is put in, so listeners
			// always get a player.
			dto.trainedPlayer = (dto.trainedPlayer == null ? trainingPlayer : dto.trainedPlayer);
			break;
		}
		// dto stays null for any command other than the two training commands.
		if (requestCompleted != null)
		{
			requestCompleted(httpSendRequest.lastCommand, dto);
		}
	}

	private void OnHttpFailed(BaseDto param)
	{
		Debug.Log("TrainingFailed:OnHttpFailed");

		switch (httpSendRequest.lastCommand)
		{
		case HttpCommand.player_training:
			Torravan.DebugUtils.Log("player_training");
			break;
		}

		HttpResponseError parameter = param as HttpResponseError;
	
		Torravan.DebugUtils.Log("  type:" + parameter.type);
		Torravan.DebugUtils.Log("  message:" + parameter.message);
		Torravan.DebugUtils.Log("  details:" + parameter.details);
		Torravan.DebugUtils.Log("  handling:" + parameter.handling);

		// A failure also throws away any earlier result, so GetLastResult returns null afterwards.
		lastTrainedResult = null;

		if (requestFailed != null)
		{
			requestFailed(param);
		}
	}

	public PlayerTrainingOutDto GetLastResult()
	{
		return lastTrainedResult;
	}

	public Player GetLastTrainedPlayer()
	{
		return lastTrainedResult.trainedPlayer;
	}


	/// <summary>
	/// Gives the experience one partner adds: base = floor(minXp + (maxXp - minXp) * (level - 1) /
	/// (maxLevel - 1)) for the partner's rarity, replaced by coachXp for coaches, then multiplied
	/// by the same-position coefficient. With minXp 100, maxXp 500, partner level 6 of max 11: 100
	/// + 400 * 0.5 = 300; with a coefficient of 1.5 that gives 450.
	/// </summary>
	private int GetAcquirableExperienceForPlayer(int inventoryId)
	{
		if (trainingPlayer == null)
        {
            return 0;
        }
		
		float exp = 0f;
		Player materialPlayer = SingletonMono<PlayerProxy>.instance.GetLocalPlayer(inventoryId);
        ConfigPlayer trainingConfigPlayer = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(trainingPlayer.id);
        ConfigPlayer materialConfigPlayer = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(materialPlayer.id);

        // A maxWfExp item returns the experience still needed to reach the trainer's max level, or 0 if the
        // trainer is already at max level.
        if (materialConfigPlayer.playerItemType == ConfigPlayerItemType.maxWfExp)
        {
			int maxLevel = GetMaxLevelForRarity(trainingPlayer.rarity);
			return (trainingPlayer.level >= maxLevel) ? 0 : GetMaxExperienceForRarityAndLevel(trainingPlayer.rarity, maxLevel) - trainingPlayer.experience;
        }

		int minXp = configBonusByRarity[materialPlayer.rarity].minXp;
		int maxXp = configBonusByRarity[materialPlayer.rarity].maxXp;
		float maxLevel2 = GetMaxLevelForRarity(materialPlayer.rarity);
		// maxLevel2 is a float, so the level ratio uses float division rather than integer
		// division.
		float baseExp = Mathf.Floor(minXp + (maxXp - minXp) * ((materialPlayer.level - 1) / (maxLevel2 - 1)));
		if (PlayerProxy.isPlayerCoach(materialConfigPlayer))
		{
			baseExp = GetCoachExperienceForRarity(materialPlayer.rarity);
		}
		
		Dictionary<int, List<int>> map = SingletonMono<PlayerProxy>.instance.GetGroupsAndSubGroupsMap();
		float positionCoefficient = 1f;
		// The coefficient applies only if some group holds both the trained player's and the
		// partner's first position; otherwise it stays 1.
		foreach (KeyValuePair<int, List<int>> entry in map)
		{
			if (!entry.Value.Contains(trainingConfigPlayer.position1))
			{
				continue;
			}
			if (entry.Value.Contains(materialConfigPlayer.position1))
			{
				ServerMasterDatabase db = ServerMasterData.GetDatabase();
				positionCoefficient = db.ConfigTraining.configTrainingBase.xpCoefficientBySamePosition;
				break;
			}
		}
		exp = baseExp * positionCoefficient;
		
		return (int)Math.Floor(exp);
	}

	/// <summary>
	/// Each partner's amount is floored on its own, then the sum is scaled by the event coefficient
	/// and truncated: 450 + 300 = 750, times 1.2, gives 900.
	/// </summary>
	public int GetTotalAcquirableExperience()
	{
		float acquirableExperience = 0f;
		for (int i = 0; i < partnerInventories.Count; i++)
		{
			acquirableExperience += GetAcquirableExperienceForPlayer(partnerInventories[i]);
		}
		acquirableExperience *= SingletonMono<EventProxy>.instance.GetEventsExpCoefficient();
		return (int)acquirableExperience;
	}

	private int GetCoachExperienceForRarity(int rarity)
	{
		if (configBonusByRarity.ContainsKey(rarity))
		{
			return configBonusByRarity[rarity].coachXp;
		}
		return 0;
	}

	public int GetTrainingCost()
	{
		if (trainingPlayer == null)
		{
            return 0;
        }
		
		float tpCost = 0f;
		ServerMasterDatabase db = ServerMasterData.GetDatabase();
		// Worked example: level 10 with tpCoefficientByLevel 1.5 gives 15.
		int baseTpCost = (int)Math.Round(trainingPlayer.level * db.ConfigTraining.configTrainingBase.tpCoefficientByLevel);

		float rarityCoefficient = 1.0f;
		// If several bonus rows match the rarity, the last one wins; with no match the coefficient
		// stays 1.
		db.ConfigTraining.configTrainingRarityBonus.ForEach(delegate(ConfigTrainingRarityBonus bonus) { if (bonus.rarity == trainingPlayer.rarity) { rarityCoefficient = (float)bonus.tpExtraCoefficient; } });
		// Continuing: 15 × 3 partners × rarity coefficient 2 gives 90, and an event coefficient of
		// 0.5 then gives a cost of 45.
		tpCost += (baseTpCost * partnerInventories.Count * rarityCoefficient);

		tpCost *= SingletonMono<EventProxy>.instance.GetEventsTpCoefficient(ConfigTrainingEventType.ConfigTrainingEventType_normal);

		return Mathf.RoundToInt(tpCost);
	}

	public bool CanDoTraining()
	{
		// Requires a selected player, at least one partner, and enough training points to cover
		// the current cost.
		if (trainedPlayerInventoryId <= -1 ||
			partnerInventories.Count <= 0 ||
			SingletonMono<UserProxy>.instance.GetLocalTrainingPoints() < GetTrainingCost())
		{
			return false;
		}
		return true;
	}

	public void CleanProxy()
	{
		ResetProxy();
	}

	protected override void DestroyProxy()
	{
	}

	/// <summary>
	/// The loaded config tables, the prev* snapshots and showTrainedPlayerImmediately are left as
	/// they are.
	/// </summary>
	protected override void ResetProxy()
	{
		trainedPlayerInventoryId = -1;
		partnerInventories.Clear();
		trainingPlayer = null;
		lastTrainedResult = null;
	}

	public int GetPrevExperience()
	{
		return prevExperience;
	}

	public int GetPrevLevel()
	{
		return prevLevel;
	}

	/// <summary>
	/// Returns progress through the current level as a fraction between its threshold and the next:
	/// thresholds of 1000 and 1500 with experience 1200 give 0.4. The rarity always comes from
	/// trainingPlayer, even when the level passed in belongs to lastTrainedResult.
	/// </summary>
	public float GetNormalizedExperienceForLevel(int level, int experience)
	{
		int nextLevel = level + 1;
		
		// At max level there is no next threshold, so the span from the previous level up to max
		// is used instead, and that result is not clamped.
		if (level == GetMaxLevelForRarity(trainingPlayer.rarity))
		{
			nextLevel = level - 1;
			float prevExperience = configLevelsPerRarity[trainingPlayer.rarity + "_" + nextLevel].experience;
			float nextExperience = configLevelsPerRarity[trainingPlayer.rarity + "_" + level].experience;
			return (experience - prevExperience) / (nextExperience - prevExperience);
		}

		float currentExperience = configLevelsPerRarity[trainingPlayer.rarity + "_" + level].experience;
		float nextLevelExperience = configLevelsPerRarity[trainingPlayer.rarity + "_" + nextLevel].experience;
		// Outside max level the fraction is clamped to the range 0 to 1.
		return Math.Min(Math.Max((experience - currentExperience) / (nextLevelExperience - currentExperience), 0f), 1f);
	}

	public float GetNormalizedPrevExperience()
	{
		return normalizedPrevExperience;
	}

	public float GetNormalizedPlayerExperience()
	{
		return GetNormalizedExperienceForLevel(lastTrainedResult.trainedPlayer.level, lastTrainedResult.trainedPlayer.experience);
	}

	private int GetMaxLevelForRarity(int rarityId)
	{
		ConfigRarity rarity = SingletonMono<PlayerProxy>.instance.GetConfigRarityForId(rarityId);
		return rarity.maxLevel;
	}

	public bool IsMaxExperience()
	{
		int rarity = lastTrainedResult.trainedPlayer.rarity;
		// With level equal to max, GetMaxExperienceForRarityAndLevel reads the max level's own
		// threshold.
		int config = GetMaxExperienceForRarityAndLevel(rarity, GetMaxLevelForRarity(rarity));
		return lastTrainedResult.trainedPlayer.experience >= config;
	}

	public int GetMaxLevelExperienceForPlayer(Player player)
	{
		return GetMaxExperienceForRarityAndLevel(player.rarity, player.level);
	}

	/// <summary>
	/// Reads the threshold of level + 1, capped at the rarity's max level: with max 50, level 10
	/// reads "r_11" and level 50 reads "r_50".
	/// </summary>
	public int GetMaxExperienceForRarityAndLevel(int rarity, int level)
	{
		int maxLevel = Math.Min(GetMaxLevelForRarity(rarity), level + 1);
		return configLevelsPerRarity[rarity + "_" + maxLevel].experience;
	}

	public int GetLevelForExperienceAndRarity(int rarity, int exp)
	{
		int maxLevel = GetMaxLevelForRarity(rarity);
		// Experience at or past the max-level threshold returns max level; otherwise the result is the
		// first level whose next-level threshold exceeds the experience.
		if (GetMaxExperienceForRarityAndLevel(rarity, maxLevel) <= exp)
		{
			return maxLevel;
		}
		// Compares against the threshold of level i + 1, so the loop returns the first level whose
		// next threshold is above the experience.
		for (int i = 1; i <= maxLevel; i++)
		{
			int current = GetMaxExperienceForRarityAndLevel(rarity, i);
			if (current > exp)
			{
				return i;
			}
		}
		return 0;
	}

	public bool HasHighRarityPartners()
	{
		Player[] players = SingletonMono<PlayerProxy>.instance.GetLocalPlayersWithInventoryIds(partnerInventories);
		for (int i = 0; i < players.Length; i++)
		{
			ConfigRarity rarity = SingletonMono<PlayerProxy>.instance.GetConfigRarityForId(players[i].rarity);
			// A partner counts as high rarity when its star count is at or above
			// WARNING_RARITY_LEVEL.
			if (rarity.stars >= PlayerProxy.WARNING_RARITY_LEVEL)
			{
				return true;
			}
		}
		return false;
	}

	public bool HasHighRarityKadaiPartners()
	{
		Player[] players = SingletonMono<PlayerProxy>.instance.GetLocalPlayersWithInventoryIds(partnerInventories);
		for (int i = 0; i < players.Length; i++)
		{
			if (SingletonMono<PlayerProxy>.instance.PlayerHasRarityKadai(players[i], EvolutionProxy.WARNING_KADAI_RARITY_LEVEL))
			{
				return true;
			}
		}
		return false;
	}

	public List<Player> BasePlayersToBeDisabled()
	{
		List<Player> disabledPlayers = new List<Player>();
		// Both lists are taken from GetLocalPlayers(true), so a player that is both a coach and at
		// max level appears twice.
		disabledPlayers.AddRange(SingletonMono<PlayerProxy>.instance.GetCoachPlayers(SingletonMono<PlayerProxy>.instance.GetLocalPlayers(true)));
		disabledPlayers.AddRange(SingletonMono<PlayerProxy>.instance.GetMaxLevelPlayers(SingletonMono<PlayerProxy>.instance.GetLocalPlayers(true)));
		return disabledPlayers;
	}

	public bool IsLocalPlayerTrainable(Player player)
	{
		// The disabled list is rebuilt on every call, and Contains matches by Player equality.
		return !BasePlayersToBeDisabled().Contains(player);
	}
}
