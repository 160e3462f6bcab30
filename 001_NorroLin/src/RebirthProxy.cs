/*
 * Computes limit-break (rebirth) cost, success chance and stat effect from master-data
 * coefficients, and sends the rebirth request. CleanProxy must run first, because it loads the
 * coefficient tables once via InitData and clears the selected players. The target and partner
 * players are chosen, then ExecuteLimitbreak sends their inventory ids. OnHttpSuccess replaces the
 * target with the server's copy, sets the result from the returned count and passes the reply to
 * the single callback.
 */
using UnityEngine;
using System.Collections.Generic;
using Torravan;
using FOX3api;
using System;

public class RebirthProxy : BaseProxy<RebirthProxy>
{
    /// <summary>
    /// Static and overwritten from configuration in InitData, so every instance sees the value last
    /// loaded.
    /// </summary>
    public static int MAX_REBIRTH_LEVEL = 10;
    public enum RebirthResult
    {
        SUCCESS,
        MASSIVE_FAILURE,
        FAILURE
    }
    /// <summary>
    /// Holds a before-and-after stats pair; this class only stores it through PreviewStats.
    /// </summary>
    public struct RebirthPreviewStats {
        public PlayerStats before;
        public PlayerStats after;
    };
    public Player rebirthPlayer;
    public Player partnerPlayer;
    private bool isInitialized = false;
    private RebirthPreviewStats previewStats;
    public RebirthPreviewStats PreviewStats { get { return previewStats; } set { previewStats = value; } }
    
    /// <summary>
    /// The tables are keyed by star count or rebirth grade. A missing key makes the indexers below
    /// throw KeyNotFoundException.
    /// </summary>
    private Dictionary<int, int> starsCostToCoefficient = new Dictionary<int, int>();
    private Dictionary<int, int> gradeCostToCoefficient = new Dictionary<int, int>();
    private Dictionary<int, int> starsTargetToCoefficient = new Dictionary<int, int>();
    private Dictionary<int, float> gradeTargetToCoefficient = new Dictionary<int, float>();
    private Dictionary<int, int> starsMaterialToCoefficient = new Dictionary<int, int>();
    private Dictionary<int, float> gradeMaterialToCoefficient = new Dictionary<int, float>();
    private Dictionary<int, float> gradeToEffectCoefficient = new Dictionary<int, float>();
    
    private RebirthResult result = RebirthResult.FAILURE;
    public static RebirthProxy Create(GameObject go)
    {
        RebirthProxy proxy = go.AddComponent<RebirthProxy>();
        proxy.InitProxy();
        return proxy;
    }

    protected override void InitProxy()
    {
        HttpSendRequest.Options options = new HttpSendRequest.Options(HttpSendRequest.Options.HIDE_SPINNER);
        httpSendRequest = HttpSendRequest.Create(getHttpGameObject(), OnHttpSuccess, OnHttpFailed, options);
    }

    private void InitData()
    {
        // The tables load only once per instance; later calls keep the first values.
        if (isInitialized)
            return;

        ServerMasterDatabase db = ServerMasterData.GetDatabase();
        // Indexer assignment means a repeated key in the configuration keeps its last entry.
        db.ConfigTraining.configRebirthCostStarsCoefficient.ForEach(obj => {
            starsCostToCoefficient[obj.stars] = obj.coefficient;
        });
        db.ConfigTraining.configRebirthCostGradeCoefficient.ForEach(obj => {
            gradeCostToCoefficient[obj.grade] = obj.coefficient;
        });
        db.ConfigTraining.configRebirthTargetStarsCoefficient.ForEach(obj => {
            starsTargetToCoefficient[obj.stars] = obj.coefficient;
        });
        db.ConfigTraining.configRebirthTargetGradeCoefficient.ForEach(obj => {
            gradeTargetToCoefficient[obj.grade] = obj.coefficient;
        });
        db.ConfigTraining.configRebirthMaterialStarsCoefficient.ForEach(obj => {
            starsMaterialToCoefficient[obj.stars] = obj.coefficient;
        });
        db.ConfigTraining.configRebirthMaterialGradeCoefficient.ForEach(obj => {
            gradeMaterialToCoefficient[obj.grade] = obj.coefficient;
        });
        db.ConfigTraining.configRebirthEffect.ForEach(obj => {
            gradeToEffectCoefficient[obj.grade] = obj.coefficient;
        });

        RebirthProxy.MAX_REBIRTH_LEVEL = db.ConfigTraining.configRebirthParameters.maxRebirth;
        isInitialized = true;
    }

    private void OnHttpSuccess(BaseDto param)
    {
        // Every reply is cast to the rebirth DTO before the command is checked, and the target is
        // replaced with the server's updated player.
        PlayerRebirthOutDto dto = (PlayerRebirthOutDto)param;
        rebirthPlayer = dto.targetPlayer;

        switch (httpSendRequest.lastCommand)
        {
            case HttpCommand.player_rebirth:
                // The sign of count selects the result: 0 is FAILURE, a positive count is SUCCESS
                // and a negative count is MASSIVE_FAILURE.
                if (dto.count == 0)
                {
                    result = RebirthResult.FAILURE;
                }
                else if (dto.count > 0)
                {
                    result = RebirthResult.SUCCESS;
                }
                else
                {
                    result = RebirthResult.MASSIVE_FAILURE;
                }
                break;
        }

        if (requestCompleted != null)
        {
            requestCompleted(httpSendRequest.lastCommand, dto);
        }
    }

    private void OnHttpFailed(BaseDto param)
    {
        
    }

    public int GetRebirthTPCost()
    {
        // Returns 0 when either player is missing, which also lets IsTPEnough pass.
        if (rebirthPlayer == null || partnerPlayer == null)
            return 0;

        ConfigRarity rarity = SingletonMono<PlayerProxy>.instance.GetConfigRarityForId(rebirthPlayer.rarity);
        float eventCoefficient = SingletonMono<EventProxy>.instance.GetEventsTpCoefficient(ConfigTrainingEventType.TRAINING_POINT_LIMITBREAK_CHEAPER);
        // The grade coefficient is taken for the next rebirth level. For example, a stars
        // coefficient of 7 times a grade coefficient of 3 times an event factor of 0.9 gives 18.9,
        // which is rounded up to 19.
        float cost = Mathf.Ceil(starsCostToCoefficient[rarity.stars] * gradeCostToCoefficient[rebirthPlayer.rebirths + 1] * eventCoefficient);
        return ((int)cost);
    }

    public float GetParameterCoefficient()
    {
        if (rebirthPlayer == null)
            return 0;

        // The effect for the next rebirth level is a percentage; for example, 15 gives 0.15.
        float efficient = ((float)gradeToEffectCoefficient[rebirthPlayer.rebirths + 1]) / 100f;
        return (efficient);
    }

    public float GetPercentageOfSuccess()
    {
        if (rebirthPlayer == null || partnerPlayer == null)
            return 0;

        ConfigRarity targetRarity = SingletonMono<PlayerProxy>.instance.GetConfigRarityForId(rebirthPlayer.rarity);
        ConfigRarity materialRarity = SingletonMono<PlayerProxy>.instance.GetConfigRarityForId(partnerPlayer.rarity);

        // The chance uses each player's current rebirth count, not the next one.
        float gradeTargetCoefficient = gradeTargetToCoefficient[rebirthPlayer.rebirths];
        float gradeMaterialCoefficient = gradeMaterialToCoefficient[partnerPlayer.rebirths];

        // The ratio is material over target, capped at 1. For example, (2 × 1.5) / (4 × 1.0) gives
        // 0.75, and a ratio above 1 gives 1.
        float percentageOfSuccess = Mathf.Min((starsMaterialToCoefficient[materialRarity.stars] * gradeMaterialCoefficient) / (starsTargetToCoefficient[targetRarity.stars] * gradeTargetCoefficient), 1);
        // Rounds the chance to three decimal places.
        percentageOfSuccess = (float)Math.Round(percentageOfSuccess, 3);

        return (percentageOfSuccess);
    }

    public void SetPartnerPlayer(Player player)
    {
        partnerPlayer = player;
    }

    public Player GetRebirthPlayer()
    {
        return rebirthPlayer;
    }

    public void ExecuteLimitbreak() 
    {
        PlayerRebirthInDto dto = new PlayerRebirthInDto();
        // Both players must be set, because their inventory ids are read without a null check.
        dto.targetPlayerInventoryId = rebirthPlayer.inventoryId;
        dto.materialPlayerInventoryId = partnerPlayer.inventoryId;
        httpSendRequest.Send<PlayerRebirthOutDto>(HttpCommand.player_rebirth, dto);
    }

    public bool CanDoLimitbreak()
    {
        // The TP check runs first and returns true when a player is missing, so the null checks
        // after it decide the result in that case.
        return IsTPEnough() && partnerPlayer != null && rebirthPlayer != null;
    }

    public void AddRebirthCallback(RequestCompleted callback)
    {
        // Replaces the shared callback instead of adding to it.
        requestCompleted = callback;
    }

    public bool IsTPEnough()
    {
        return GetRebirthTPCost() <= SingletonMono<UserProxy>.instance.GetLocalTrainingPoints();
    }

    public RebirthResult GetResult()
    {
        return result;
    }

    public List<Player> GetPlayersWithMaxRebirth()
    {
    	Player[] players = SingletonMono<PlayerProxy>.instance.GetLocalPlayers(false);
    	List<Player> playersWithMaxRebirth = new List<Player>();

    	for (int i =0; i<players.Length; i++){
    		// Compares against PlayerProxy's MAX_REBIRTH_LEVEL, not this class's static field.
    		if (players[i].rebirths >= SingletonMono<PlayerProxy>.instance.MAX_REBIRTH_LEVEL) {
    			playersWithMaxRebirth.Add(players[i]);
    		}
    	}

    	return playersWithMaxRebirth;	
    }

    public void CleanProxy()
    {
        // Loads the coefficient tables on the first call, then clears the selection and sets the
        // result back to FAILURE.
        InitData();
        rebirthPlayer = null;
        partnerPlayer = null;
        result = RebirthResult.FAILURE;
    }

    protected override void ResetProxy()
    {
    }

    protected override void DestroyProxy()
    {
    }
}
