/*
 * Holds the state for evolving one player: the player to train and the material players. It sends
 * them as a player_evolve request and keeps the server's reply. Callers set the target with
 * SetEvolutionPlayer and the materials with SetEvolutionPartners, check CanPlayerEvolve, then call
 * ExecuteEvolution. The reply comes back through OnHttpSuccess, which replaces trainedPlayer with
 * the returned player and records the success flag before passing the result to the registered
 * callback. The cost check combines the rarity config from PlayerProxy, an optional coefficient
 * from cached training events and the rarity bonus table in master data, and CleanProxy resets the
 * state for the next evolution.
 */
using System.Collections.Generic;
using UnityEngine;

using Torravan;

using FOX3api;

public class EvolutionProxy : BaseProxy<EvolutionProxy>
{
    public static int WARNING_KADAI_RARITY_LEVEL = 3;      // 超高レア扱いに警告を出すレア度

    public Player trainedPlayer;

    private BaseDto lastResult;
    private bool evolutionSuccess;

    /// <summary>
    /// Holds the list reference given to SetEvolutionPartners, not a copy, so the Clear in
    /// CleanProxy also empties the caller's list.
    /// </summary>
    private List<Player> playerMaterialIds = new List<Player>();

    public bool EvolutionSuccess
    {
        get
        {
            return evolutionSuccess;
        }
    }

    public static EvolutionProxy Create(
        GameObject go)
    {
        EvolutionProxy p = go.AddComponent<EvolutionProxy>();

        p.InitProxy();

        return p;
    }

    protected override void InitProxy()
    {
        // 通信中はスピナを非表示にする
        HttpSendRequest.Options opt = new HttpSendRequest.Options(HttpSendRequest.Options.HIDE_SPINNER);
        this.httpSendRequest = HttpSendRequest.Create(getHttpGameObject(),
            new HttpSendRequest.SuccessCallback(OnHttpSuccess),
            new HttpSendRequest.FailedCallback(OnHttpFailed),
            opt
            );
    }

    public void SetEvolutionPlayer(Player player)
    {
        this.trainedPlayer = player;
    }

    public void AddCallback(RequestCompleted callback)
    {
        // Replaces any earlier callback; it is not cleared after a reply, so it fires for every
        // later success until replaced.
        this.requestCompleted = callback;
    }

    private void OnHttpSuccess(BaseDto param)
    {
        switch (this.httpSendRequest.lastCommand)
        {
            case HttpCommand.player_evolve:
                this.lastResult = param;
                // Overwrites the target with the player returned by the server, so later cost and
                // eligibility checks read the returned player's data.
                this.trainedPlayer = (param as PlayerEvolutionOutDto).trainedPlayer;
                this.evolutionSuccess = (param as PlayerEvolutionOutDto).success;
                break;
        }

        if (this.requestCompleted != null)
        {
            this.requestCompleted.Invoke(this.httpSendRequest.lastCommand, param as PlayerEvolutionOutDto);
        }
        return;
    }

    private void OnHttpFailed(BaseDto param)
    {

    }

    public void SetEvolutionPartners(List<Player> materialIds)
    {
        this.playerMaterialIds = materialIds;
    }

    public void ExecuteEvolution()
    {
        PlayerTrainingInDto playerTrainingInDto = new PlayerTrainingInDto();
        // Requires trainedPlayer to be set; the materials are sent as their inventory ids, in list
        // order.
        playerTrainingInDto.trainedPlayerInventoryId = this.trainedPlayer.inventoryId;
        List<int> inventoryIds = new List<int>();
        this.playerMaterialIds.ForEach(delegate(Player obj) {
            inventoryIds.Add(obj.inventoryId);
        });
        playerTrainingInDto.usedPlayersInventoryId = inventoryIds;
        this.httpSendRequest.Send<PlayerEvolutionOutDto>(HttpCommand.player_evolve, playerTrainingInDto, null);
    }

    public int GetEvolutionCost()
    {
        // Stays 1 when no RarityEvolutionCost event is cached; only the first such event counts.
        float tpCoefficient = 1f;

        ConfigRarity configRarity = SingletonMono<PlayerProxy>.instance.GetConfigRarityForId(this.trainedPlayer.rarity);

        // イベントデータが取得できていない場合には1.0（またはイベントが開催されていない）
        List<ClientTrainingEvent> trainingEvents = SingletonMono<EventProxy>.instance.GetCachedEvents().events.trainingEvents;
        if (trainingEvents == null)
        {
            trainingEvents = new List<ClientTrainingEvent>();
        }

        for (int i = 0; i < trainingEvents.Count; i++)
        {
            if (trainingEvents[i].eventType == ConfigTrainingEventType.RarityEvolutionCost)
            {
                tpCoefficient = trainingEvents[i].coefficient;
                break;
            }
        }

        ServerMasterDatabase configuration = ServerMasterData.GetDatabase();
        for (int i = 0; i < configuration.ConfigTraining.configTrainingRarityBonus.Count; i++)
        {
            ConfigTrainingRarityBonus configTrainingRarityBonus = configuration.ConfigTraining.configTrainingRarityBonus[i];
            if (configTrainingRarityBonus.rarity == this.trainedPlayer.rarity)
            {
                // ScenePlayerEvolutionMainCtrl.SetCost()に合わせる
                return Mathf.CeilToInt(configTrainingRarityBonus.evolutionBaseValue * configRarity.maxLevel * tpCoefficient);
            }
        }

        // A rarity with no bonus row costs 0, which lets IsTPEnough pass for any non-negative
        // point total.
        return 0;
    }

    public T GetLastResult<T>() where T : BaseDto
    {
        // Throws InvalidCastException if the stored reply is not a T; returns null before any
        // successful evolution or after CleanProxy.
        return (T)this.lastResult;
    }

    public bool CanPlayerEvolve()
    {
        bool canEvolve = false;

        if (trainedPlayer != null)
        {
            ConfigRarity configRarity = SingletonMono<PlayerProxy>.instance.GetConfigRarityForId(this.trainedPlayer.rarity);

            // The material count must match exactly; too few or too many both fail.
            canEvolve = (configRarity.reqNumForEvolution == this.playerMaterialIds.Count);
        }

        // The && short-circuit keeps IsTPEnough, which reads the rarity of trainedPlayer, from
        // running when no player is set.
        return canEvolve && IsTPEnough();
    }

    public bool IsTPEnough()
    {
        return (SingletonMono<UserProxy>.instance.GetLocalTrainingPoints() >= GetEvolutionCost());
    }

    protected override void DestroyProxy()
    {

    }

    public void CleanProxy()
    {
        this.trainedPlayer = null;
        this.lastResult = null;
        this.playerMaterialIds.Clear();
        this.evolutionSuccess = false;
    }

    protected override void ResetProxy() {}
}
