/*
 * Builds the player's achievement list for display and sends claim requests to the server.
 * GetLocalAchievements pairs each achievement event from EventProxy with the user's stored
 * progress, or with zero progress when there is none. It asks GetAchievementStage which stage to
 * show, attaches the reward item and sorts the list. ClaimAchievement posts through the
 * HttpSendRequest made in InitProxy, so Create must run first. OnHttpSuccess fires the callback
 * set with SetCompleteCallback once, then clears it.
 */
using UnityEngine;
using System.Collections.Generic;
using FOX3api;
using Torravan;

public class AchievementProxy : BaseProxy<AchievementProxy>
{
    public struct AchievementStage
    {
        public int level;
        public string description;
        public int countNextRequirement;
        public int rewardId;
        public bool isClaimable;
        public bool isLastStage;
        public int numStages;
    }

    public struct UserAchievement {
        public ClientAchievementEvent clientAchievementEvent;
        public Achievement achievement;
        public AchievementStage achievementStage;
        public ConfigItem rewardItem;
        public bool isCleared;
    }

    /// <summary>
    /// Sort rank per limit type; a lower value sorts earlier. Every event's limitType must be a key
    /// here, or the lookup in the sort throws KeyNotFoundException.
    /// </summary>
    Dictionary<ConfigLimitType, int> limitTypePriority;

    public AchievementProxy() {
        limitTypePriority = new Dictionary<ConfigLimitType, int>
        {
            {ConfigLimitType.LEAGUE, 0},
            {ConfigLimitType.ONE_TIME, 1},
            {ConfigLimitType.MONTHLY, 2},
            {ConfigLimitType.DAILY, 3},
            {ConfigLimitType.INFINITE, 4}
        };
    }

    public static AchievementProxy Create( GameObject go )
    {
        AchievementProxy proxy = go.AddComponent<AchievementProxy>();
        proxy.InitProxy();
        return proxy;
    }

    protected override void InitProxy()
    {
        var options = new HttpSendRequest.Options( MaintenanceLevels.ALL );
        // The sender is placed on a child object named HttpSendRequest, which getHttpGameObject
        // finds or creates. Proxies on the same GameObject therefore share that child.
        httpSendRequest = HttpSendRequest.Create( getHttpGameObject(), OnHttpSuccess, OnHttpFailed, options );
    }

    protected override void DestroyProxy()
    {
    }

    protected override void ResetProxy()
    {
    }

    public List<UserAchievement> GetLocalAchievements()
    {
        List<UserAchievement> userAchievements = new List<UserAchievement> ();
        
        // Without stored user achievements the list stays empty, with no zero-progress entries
        // either.
        if ( GameWork.instance.FoxUser.achievements == null || GameWork.instance.FoxUser.achievements.achievementMap == null) {
            return userAchievements;
        }

        List<ClientAchievementEvent> achievementEvents = EventProxy.instance.GetAchievementEvents();
        foreach (ClientAchievementEvent achievementEvent in achievementEvents) {
            int achievementEventId = achievementEvent.id;
            Achievement userAchievement = null;
            if (GameWork.instance.FoxUser.achievements.achievementMap.ContainsKey(achievementEventId))
            {
                userAchievement = GameWork.instance.FoxUser.achievements.achievementMap[achievementEventId];
            } else {
                // An event the user has no record for starts at count 0 and lastClaimedStage 0, so
                // its stage with key 1 is the one shown.
                userAchievement = new Achievement();
                userAchievement.count = 0;
                userAchievement.lastClaimedStage = 0;
            }

            AchievementStage achievementStage = GetAchievementStage(achievementEvent.stages,
                userAchievement.count, userAchievement.lastClaimedStage);

            UserAchievement userAchievementObject = new UserAchievement ();
            userAchievementObject.clientAchievementEvent = achievementEvent;
            userAchievementObject.achievement = userAchievement;
            userAchievementObject.achievementStage = achievementStage;
            userAchievementObject.rewardItem =
                ItemProxy.instance.GetConfigItemById(userAchievementObject.achievementStage.rewardId);
            userAchievementObject.isCleared = (userAchievementObject.achievement.lastClaimedStage ==
                                               achievementStage.level);

            userAchievements.Add(userAchievementObject);
        }
        //sort user achievement
        userAchievements.Sort((UserAchievement x, UserAchievement y) => {
            // Orders by limit type rank (LEAGUE, ONE_TIME, MONTHLY, DAILY, INFINITE), then by
            // ascending event id within the same type.
            int priorityDifference = limitTypePriority[x.clientAchievementEvent.limitType] -
                                     limitTypePriority[y.clientAchievementEvent.limitType];
            if (priorityDifference == 0) {
                priorityDifference = x.clientAchievementEvent.id - y.clientAchievementEvent.id;
            }
            return priorityDifference;
        });
        return userAchievements;
    }

    /// <summary>
    /// Picks the stage the loop reaches first that is either the one after the last claimed stage
    /// or the one whose key equals the stage count. Keys are expected to run 1..Count. Example:
    /// keys 1–3, lastClaimedStage 1, count 5, stage 2 req 4 gives level 1, countNextRequirement 4,
    /// claimable and not last. With lastClaimedStage 3 there is no key 4, so stage 3 is picked and
    /// isClaimable is false. Empty stages return the default struct.
    /// </summary>
    AchievementStage GetAchievementStage(Dictionary<int, ClientAchievementStage> stages, int userAchievementCount,
        int lastClaimedStage)
    {
        AchievementStage achievementStage = new AchievementStage ();
        
        foreach (KeyValuePair<int, ClientAchievementStage> stagePair in stages) {
            int stageId = stagePair.Key;
            ClientAchievementStage achievementStageInfo = stagePair.Value;
			int req = achievementStageInfo.req;
			// A stage with req 0 or less is never claimable.
			bool isClaimable = req > 0 && !(userAchievementCount < req);
            bool isLastStage = (stageId == stages.Count);
            if (stageId == lastClaimedStage + 1 || isLastStage) {
                ClientAchievementStage nextRequirement = stages [stageId];
                achievementStage.numStages = stages.Count;
                // level holds the number of stages already claimed, not the key of the shown
                // stage.
                achievementStage.level = lastClaimedStage;
                achievementStage.description = nextRequirement.description;
                achievementStage.countNextRequirement = nextRequirement.req;
                achievementStage.rewardId = nextRequirement.rewardId;
                achievementStage.isClaimable = isClaimable && !(lastClaimedStage == stages.Count);
                achievementStage.isLastStage = isLastStage;
                break;
            }
        }

        return achievementStage;
    }

    /// <summary>
    /// Returns the unclaimed count from the user status, not a count of the GetLocalAchievements
    /// list.
    /// </summary>
    public int GetLocalAchievementSize() {
        return GameWork.instance.FoxUser.status.unclaimedAchCount;
    }

    public void ClaimAchievement(UserAchievement userAchievement) {
        IdInDto idInDto = new IdInDto ();
        idInDto.id = userAchievement.clientAchievementEvent.id;
        // Set a completion callback before calling; OnHttpSuccess passes the reply to it.
        httpSendRequest.Send<LeagueEmblemsOutDto>(HttpCommand.claim_achievement, idInDto, null);
    }

    /// <summary>
    /// Fires the completion callback once with the last command and the reply, then clears it. If
    /// no callback is set, the reply is dropped.
    /// </summary>
    void OnHttpSuccess( BaseDto param )
    {
        if( requestCompleted != null )
        {
            DebugUtils.Log( "AchievementProxy:OnHttpSuccess" );
            requestCompleted(httpSendRequest.lastCommand, param);
            requestCompleted = null;
        }
    }

    /// <summary>
    /// Only logs the failure; neither stored callback is called or cleared here.
    /// </summary>
    void OnHttpFailed( BaseDto param )
    {
        DebugUtils.LogError( "AchievementProxy:OnHttpFailed" );
    }
}
