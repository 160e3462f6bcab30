/*
 * Drives a limit-break screen. SetRebirthPlayer spawns the target's item and resets the screen to
 * its input state, and SetRebirthPartner spawns the partner's item and fills the after-pentagon
 * with a preview computed from RebirthProxy. Taps on either item are reported through one string
 * callback, and execution through another, both set by the owner. The remaining public setters let
 * the owner drive the result view, the gauge and the labels.
 */
using static Rebirth;
using System;
using System.Collections.Generic;
using System.Linq;
using FOX3api;
using UnityEngine;
using Torravan;

public class WidgetPlayerRebirth : MonoBehaviour {
    [SerializeField]
    private GameObject panelTitle;
    [SerializeField]
    private UITexture before, after;
    [SerializeField]
    private SkillsPentagon pentagonBefore, pentagonAfter;
    [SerializeField]
    private GameObject rebirthResultPanel;
    [SerializeField]
    private WidgetGaugeBar gaugeBar;

    private PlayerItemBig playerItemBig;
    private PlayerItemBig playerPartner;
    private System.Action<string> callback;
    private System.Action executeCallback;
    private int previousRebirth;
    private UnityEngine.GameObject partnerBg;
    private const int BAR_MAX_LENGTH = 155;
    private bool isExecuting;

    #region Public

    void Start()
    {
        gaugeBar.SetLabelText(SingletonMono<LocalizationProxy>.instance.GetKey("Awake.SuccessRate"));

        pentagonAfter.Init();
        pentagonBefore.Init();

    }

    public PlayerItemBig GetPlayerItemBig()
    {
        return playerItemBig;
    }

    public PlayerItemBig GetPlayerPartner()
    {
        return playerPartner;
    }

    /// <summary>
    /// Replaces both items, so any partner chosen earlier is also cleared. previousRebirth must be
    /// stored before SetAfterTextures reads it: a player with 2 rebirths gets textures for 2 and 3.
    /// The screen then starts in input mode with an empty gauge.
    /// </summary>
    public void SetRebirthPlayer(FOX3api.Player player)
    {
        if (playerItemBig != null)
            GameObject.Destroy(playerItemBig.gameObject);

        if (playerPartner != null)
            GameObject.Destroy(playerPartner.gameObject);

        GameObject itemPrefab = transform.Find("player/LimitbreakPlayer").gameObject;

        playerItemBig = PlayerItemBig.Spawn(itemPrefab, player);
        playerItemBig.AddTapCallback(OnTargetItemTapped);

        UIEventTrigger partnerTrigger = transform.Find("player/PartnerIcon").GetComponent<UIEventTrigger>();
        // Adds the delegate only if it is not already registered on the same trigger.
        EventDelegate.Add(partnerTrigger.onRelease, OnPartnerTapped);


        transform.Find("need_tp/requiredLabel").GetComponent<UILabel>().text
            = SingletonMono<LocalizationProxy>.instance.GetKey("Training.RequiredPoints");

        this.previousRebirth = player.rebirths;
        transform.Find("player/PartnerIcon/bg").gameObject.SetActive(true);

        SetVisualMode(false);
        SetAfterTextures(player.rebirths + 1);
        SetBeforePentagonStats(player.parameters);
        SetGaugeBarNormalized(0f);
        CheckRequiredTP();
    }

    /// <summary>
    /// Passing null only removes the current partner. Otherwise each base parameter of
    /// RebirthProxy's rebirth player grows by floor(value times the coefficient), so 80 with 0.1
    /// becomes 88. The preview is stored on RebirthProxy and drawn as a success against the current
    /// parameters.
    /// </summary>
    public void SetRebirthPartner(FOX3api.Player player)
    {
        if (playerPartner != null)
            GameObject.Destroy(playerPartner.gameObject);

        if (player == null) return;

        GameObject itemPrefab = transform.Find("player/PartnerIcon").gameObject;
        playerPartner = PlayerItemBig.Spawn(itemPrefab, player);
        playerPartner.AddTapCallback(OnPartnerTapped);

        FOX3api.PlayerStats playerStats = new PlayerStats();
        Dictionary<ConfigPlayerPrimaryParameter, int> parameters = new Dictionary<ConfigPlayerPrimaryParameter, int>();

        foreach (KeyValuePair<ConfigPlayerPrimaryParameter, int> parameter in RebirthProxy.instance.rebirthPlayer.baseParameters.parameters)
        {
            parameters[parameter.Key] = parameter.Value + (int)Math.Floor(parameter.Value * RebirthProxy.instance.GetParameterCoefficient());
        }
        playerStats.parameters = parameters;

        RebirthProxy.RebirthPreviewStats stats = new RebirthProxy.RebirthPreviewStats
        {
            before = RebirthProxy.instance.rebirthPlayer.parameters,
            after = playerStats
        };

        RebirthProxy.instance.PreviewStats = stats;

        SetAfterPentagonStats(stats.before, stats.after, RebirthResult.Success);

        transform.Find("player/PartnerIcon/bg").gameObject.SetActive(false);
        CheckRequiredTP();

        SetAfterRebirthVisible();
    }
    #endregion

    #region Private

    /// <summary>
    /// The single callback gets "Target" or "Partner" to tell which item was tapped; with no
    /// callback set, taps are ignored.
    /// </summary>
    private void OnPartnerTapped()
    {
        if (callback != null)
        {
            callback("Partner");
        }
    }

    private void OnTargetItemTapped()
    {
        if (callback != null)
        {
            callback("Target");
        }
    }

    private void OnExecuteBtnPressed()
    {
        if (executeCallback != null)
        {
            executeCallback();
        }
    }

    /// <summary>
    /// A positive cost shows with a minus sign, so 300 reads "-300"; zero or less shows as is.
    /// </summary>
    public void SetRequiredTP(int requiredTP)
    {
        transform.Find("need_tp/required_tp").GetComponent<UILabel>().text
            = requiredTP > 0 ? "-" + requiredTP : requiredTP.ToString();
    }
    #endregion

    #region Public
    /// <summary>
    /// Each call replaces the earlier callback rather than adding to it.
    /// </summary>
    public void AddBigItemCallback(Action<string> callback)
    {
        this.callback = callback;
    }

    public void AddExecuteCallback(Action callback)
    {
        this.executeCallback = callback;
    }

    public void SetAfterTextures(int afterValue)
    {
        SingletonMono<PlayerItemTextureLoader>.instance.GetRebirthCountTexture(previousRebirth, (Texture2D texture) => {
            before.mainTexture = texture;
        } );
        SingletonMono<PlayerItemTextureLoader>.instance.GetRebirthCountTexture(afterValue, (Texture2D texture) =>{
            after.mainTexture = texture;
        } );
    }

    private void CheckRequiredTP()
    {
        SetRequiredTP(RebirthProxy.instance.GetRebirthTPCost());
    }

    public void SetBeforePentagonStats(FOX3api.PlayerStats stats)
    {
        pentagonBefore.SetParameters(stats);
    }

    /// <summary>
    /// Success keeps the bonus color, FailDown uses opponentColor and FailStay uses playerColor for
    /// the after shape.
    /// </summary>
    public void SetAfterPentagonStats(FOX3api.PlayerStats beforeStats, FOX3api.PlayerStats afterStats, RebirthResult result)
    {
        Color c = pentagonAfter.BonusColor;

        if (RebirthResult.FailDown == result)
            c = pentagonAfter.opponentColor;
        else if (RebirthResult.FailStay == result)
            c = pentagonAfter.playerColor;

        pentagonAfter.PentagonColor2 = c;
        pentagonAfter.SetParametersCompare(beforeStats, afterStats, true);
    }

    public GameObject GetRebirthResultPanel()
    {
        return this.rebirthResultPanel;
    }

    /// <summary>
    /// Scales gaugeBar.Max by normalized, truncates and keeps the result at 0 or above: with Max
    /// 200, 0.375 gives 75 and -0.2 gives 0.
    /// </summary>
    public void SetGaugeBarNormalized(float normalized)
    {
        gaugeBar.Current = Math.Max(0, (int)(gaugeBar.Max * normalized));
    }

    public void SetPercentageText(string text)
    {
        gaugeBar.uiLabelValue.text = text;
    }

    /// <summary>
    /// Shows only the after texture and pentagon and leaves the title and gauge as they are, unlike
    /// SetVisualMode(true).
    /// </summary>
    public void SetAfterRebirthVisible()
    {
        after.gameObject.SetActive(true);
        pentagonAfter.gameObject.SetActive(true);
    }

    /// <summary>
    /// Result mode shows the after texture, title and after pentagon and hides the gauge; input
    /// mode does the reverse.
    /// </summary>
    public void SetVisualMode(bool isResult)
    {
        after.gameObject.SetActive(isResult);
        panelTitle.SetActive(isResult);
        gaugeBar.gameObject.SetActive(!isResult);
        pentagonAfter.gameObject.SetActive(isResult);
    }
    #endregion
}
