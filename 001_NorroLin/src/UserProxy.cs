/*
 * Answers questions about the user held in GameWork.instance: plain reads of coins, points, level,
 * experience, inventory and deck limits and division ids, plus values derived from them.
 * GetLocalCurrency dispatches a cost type to those reads or scans gacha ticket items, and the
 * experience helpers turn the master level table into per-level amounts. Challenge tickets and
 * stamina are extrapolated from the stored value, the last restore time and the master recovery
 * seconds. Point-exchange lookups scan the list last stored by SetPointsExchangeStatus, and Create
 * attaches the component and builds the HTTP sender, whose successes go to requestCompleted.
 */
using System.Collections.Generic;
using FOX3api;
using UnityEngine;
using Torravan;

public class UserProxy : BaseProxy<UserProxy>
{
	/// <summary>
	/// Use this instead of new: AddComponent creates the component, and InitProxy then builds the
	/// httpSendRequest that OnHttpSuccess reads.
	/// </summary>
	public static UserProxy Create(GameObject go)
	{
		UserProxy proxy = go.AddComponent<UserProxy> ();
		proxy.InitProxy ();
		return proxy;
	}

	public UserProxy ()
	{
	}

	protected override void InitProxy ()
	{
		HttpSendRequest.Options opt = new HttpSendRequest.Options ();
		httpSendRequest = HttpSendRequest.Create (getHttpGameObject (), OnHttpSuccess, OnHttpFailed, opt);
	}

	public long GetLocalSoccerCoin ()
	{
		return GameWork.instance.FoxUser.bank.googleBalance;
	}

	public string GetLocalClientId ()
	{
		return GameWork.instance.FoxUser.clientId;
	}

	public string GetLocalToken ()
	{
		return GameWork.instance.FoxUser.auth.token;
	}

	public string GetCSToken ()
	{
		return GameWork.instance.FoxUser.auth.csToken;
	}

	public string GetLocalClubName ()
	{
		return GameWork.instance.FoxUser.profile.clubName;
	}

	public int GetLocalDivisionId ()
	{
		var questHeader = GameWork.instance.FoxUser.questHeader;
		if (questHeader == null) {
			DebugUtils.LogWarning ("questHeader is null");
			// DIV_1 is default
			return 1;
		}
		return questHeader.division;
	}

	public int GetLocalLeagueDivisionId ()
	{
		var questHeader = GameWork.instance.FoxUser.questHeader;
		if (questHeader == null) {
			DebugUtils.LogWarning ("questHeader is null");
			// DIV_1 is default
			return 1;
		}
		return questHeader.leagueDivision;
	}

	public int GetLocalTrainingPoints ()
	{
		return GameWork.instance.FoxUser.points.training;
	}

	public int GetLocalScoutPoints ()
	{
		return GameWork.instance.FoxUser.points.scout;
	}

	public int GetLocalFifaPoints ()
	{
		return GameWork.instance.FoxUser.points.fifa;
	}

    public int GetLocalExperience ()
    {
        return GameWork.instance.FoxUser.experience;
    }

    public int GetLocalLevel ()
    {
        return GameWork.instance.FoxUser.level;
    }

    public int GetLocalMaxInventorySize ()
    {
        return GameWork.instance.FoxUser.players.maxInventorySize;
    }

    public int GetLocalMaxDeckSize ()
    {
        return GameWork.instance.FoxUser.players.maxDeckSize;
    }

    /// <summary>
    /// Equal counts as full, so 50 players with a maximum of 50 gives true.
    /// </summary>
    public bool IsInventoryFull ()
    {
        return SingletonMono<PlayerProxy>.instance.GetLocalPlayers (true).Length >= GetLocalMaxInventorySize ();
    }

	/// <summary>
	/// Returns -1 for an unsupported cost type, for TICKET with a null ticketType, and when no
	/// ticket item matches; a matched ticket returns its amount, which can be 0.
	/// </summary>
	public long GetLocalCurrency (ConfigCostType configCostType, string ticketType = null)
	{
		switch (configCostType) {
		case ConfigCostType.GOLD_COIN:
			return GetLocalSoccerCoin ();
		case ConfigCostType.SCOUT_POINTS: 
			return GetLocalScoutPoints ();
		case ConfigCostType.FIFA_POINTS: 
			return GetLocalFifaPoints ();
		case ConfigCostType.TRAINING_POINTS: 
			return GetLocalTrainingPoints ();
		case ConfigCostType.TICKET:
			if (ticketType != null) {
				var itemInfoList = SingletonMono<ItemProxy>.instance.GetLocalGachaTicketItems ();
				if (itemInfoList != null && itemInfoList.Count > 0) {
					var max = itemInfoList.Count;
					for (var i = 0; i < max; i++) {
						// Every entry's configItem is cast to ConfigGachaTicketItem, so an entry
						// of another type throws InvalidCastException; the first matching type
						// wins.
						var ticketItemConfig = (ConfigGachaTicketItem)itemInfoList [i].configItem;
						if (ticketItemConfig.type == ticketType) {
							return itemInfoList [i].amount;
						}
					}
				}
			}
			break;
		default:
			DebugUtils.LogWarning ("Checking if user has currency for something not supported yet, returning -1");
			break;
		}
		return -1L;
	}

    public int GetRecoveryItemAmount (ConfigRecoveryType type)
    {
        // A missing type reads as 0 instead of throwing from the dictionary indexer.
        if (GameWork.instance.FoxUser.items.recoveryItems.ContainsKey (type)) {
            return GameWork.instance.FoxUser.items.recoveryItems [type];
        }
        return 0;
    }

    public ConfigLevelInformation FindLevelInformation (int level)
    {
        DebugUtils.Assert (level > 0, "Invalid level: level=" + level);

        ConfigLevelInformation target = null;
        ServerMasterDatabase db = ServerMasterData.GetDatabase ();
        if (db.ConfigUser.configLevelInformation != null) {
            // Level 1 sits at position 0. A level beyond the table's length throws, and a null
            // table gives null.
            target = db.ConfigUser.configLevelInformation [level - 1];
        }
        return target;
    }

    public int CalcRequirementExp (int level)
    {
        DebugUtils.Assert (level > 0, "Invalid level: level=" + level);

        // xpToLevelUp is treated as a cumulative total, so a level's cost is the difference of
        // neighbouring entries: with entries 100, 250, 450, level 3 costs 450 - 250 = 200 and
        // level 1 costs 100.
        int nextLevelExp = FindLevelInformation (level).xpToLevelUp;
        if (level == 1) {
            return nextLevelExp;
        }
        int currentLevelExp = FindLevelInformation (level - 1).xpToLevelUp;
        return nextLevelExp - currentLevelExp;
    }

    public  int CalcCurrentExpOnTheLevel (int level, int currentTotalExp)
    {
        DebugUtils.Assert (level > 0, "Invalid level: level=" + level);
        DebugUtils.Assert (currentTotalExp >= 0, "Invalid exp: currentTotalExp=" + currentTotalExp);

        if (level == 1) {
            return currentTotalExp;
        }
        // Example: with entries 100, 250, 450, level 3 with 300 total experience gives 300 - 250 =
        // 50 into the level.
        int previousTotalExp = FindLevelInformation (level - 1).xpToLevelUp;
        return currentTotalExp - previousTotalExp;
    }

    public void SetPointsExchangeStatus (List<PointExchangeStatus> pointsExchangeStatus)
    {
        GameWork.instance.pointsExchangeStatus = pointsExchangeStatus;
    }

    public List<ItemBuyCount> PointsExchangeGetItemBuyCountList(int eventId)
    {
        // Returns the first event with this id, or null when none matches.
        foreach (var status in GameWork.instance.pointsExchangeStatus) {
            if (status.exchangeEventId == eventId) {
                return status.itemsStatus;
            }
        }

        return null;
    }

    public int PointsExchangeGetRemainingCount(int eventId, int itemId)
    {
        var itemsStatus = PointsExchangeGetItemBuyCountList (eventId);
        if (itemsStatus != null) {
            foreach (var itemStatus in itemsStatus) {
                if (itemStatus.id == itemId) {
                    return itemStatus.remainingCount;
                }
            }
        }
        // An unknown event or item also gives 0, the same as a remaining count of 0.
        return 0;
    }

    #region Override methods

    protected override void DestroyProxy ()
	{
	}

	protected override void ResetProxy ()
	{
	}

	#endregion

	#region Private methods

	private void OnHttpSuccess (BaseDto param)
	{
		DebugUtils.Log ("UserProxy:OnHttpSuccess");
		if (requestCompleted != null) {
			// Forwards the last command sent together with the response; with no subscriber the
			// result is only logged.
			requestCompleted (httpSendRequest.lastCommand, param);
		}
	}

	private void OnHttpFailed (BaseDto param)
	{
		// Failures are only logged; requestCompleted is not raised, so its subscribers get no
		// callback.
		DebugUtils.LogError ("UserProxy:OnHttpFailed");
	}

    private int GetSecondsToRecoverOneTiekct()
    {
        ServerMasterDatabase db = ServerMasterData.GetDatabase();
        return db.ConfigGame.configChallengeTickets.secondsToRecoverOneTicket;
    }

    private int GetSecondsToRecoverOneStamina()
    {
        ServerMasterDatabase db = ServerMasterData.GetDatabase();
        return db.ConfigGame.configStamina.secondsToRecoverOneStamina;
    }

	/// <summary>
	/// If enough time has passed since lastRestoreTime to refill every missing ticket, the result
	/// is maxValue. Otherwise each whole recovery period adds one ticket, capped at maxValue, and
	/// missing status or ticket data gives 0.
	/// </summary>
	public int GetLocalChallengeTickets ()
	{
        int ret = 0;
        FoxUser foxUser = GameWork.instance.foxUser;
        int secondsToRecoverOneTicket = GetSecondsToRecoverOneTiekct();
        if (foxUser.status != null && foxUser.status.challengeTickets != null) 
        {
            ret = foxUser.status.challengeTickets.currentValue;
            int maxValue = foxUser.status.challengeTickets.maxValue;
            int recoverValue = maxValue - ret;
            long currentTimemsec = HttpSendRequest.GetCurrentTime();
            // Example: with 2 of 5 tickets at 600 s each, the refill is due 3 × 600 × 1000 =
            // 1,800,000 ms after lastRestoreTime.
            long addTimeMsec = recoverValue * secondsToRecoverOneTicket * 1000L;
            long lastRestoreTime = foxUser.status.challengeTickets.lastRestoreTime;
            long nextTimeMsec = lastRestoreTime + addTimeMsec;
            if(currentTimemsec >= nextTimeMsec)
            {
                ret = maxValue;
            }
            else
            {
                long tmp = (currentTimemsec - lastRestoreTime);
                // Integer division drops partial periods: 1,500,000 ms elapsed is 1500 s, and 1500
                // / 600 = 2, so the example returns 4.
                int recoverValue2 = (int)(tmp / 1000) / secondsToRecoverOneTicket;
                ret += recoverValue2;
                if (ret >= maxValue)
                {
                    ret = maxValue;
                }
            }
        }
        return ret;
    }

    public int GetNowStamina()
    {
        int ret = 0;
        FoxUser foxUser = GameWork.instance.foxUser;
        // Same extrapolation as GetLocalChallengeTickets but with the stamina master value.
        // Example: 10 of 20 at 180 s each with 1,000 s elapsed gives 1000 / 180 = 5, so 15.
        int secondsToRecoverOneStamina = GetSecondsToRecoverOneStamina();
        if (foxUser.status != null && foxUser.status.stamina != null)
        {
            ret = foxUser.status.stamina.currentValue;
            int maxValue = foxUser.status.stamina.maxValue;
            int recoverValue = maxValue - ret;
            long currentTime = HttpSendRequest.GetCurrentTime();
            long addTime = recoverValue * secondsToRecoverOneStamina * 1000L;
            long lastRestoreTime = foxUser.status.stamina.lastRestoreTime;
            long nextTime = lastRestoreTime + addTime;
            if (currentTime >= nextTime)
            {
                ret = maxValue;
            }
            else
            {
                 long tmp = (currentTime - lastRestoreTime);
                 int recoverValue2 = (int)(tmp / 1000) / secondsToRecoverOneStamina;
                ret += recoverValue2;
                if (ret >= maxValue)
                {
                    ret = maxValue;
                }
            }
        }
        return ret;
    }

	#endregion
}
