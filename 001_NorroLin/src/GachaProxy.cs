/*
 * Runs the gacha flow: it loads gacha events and their group details through EventProxy and sends
 * draw and retry-accept requests. It keeps the last request with its category, group and config
 * meta, so a draw can be repeated or checked for being free. Event data arrives either through the
 * EventProxy callback or from an already fetched GetEventsOutDto. Both paths store it, notify the
 * registered callback with get_events and start a one-time download of the featured players' big
 * resources. A draw reply is stored, may record the tutorial player and, for step gachas, updates
 * the meta from the next step kept in HomeProxy. Failures go to a one-shot handler or, for CUSTOM
 * and IGNORE handling, to a dialog that leads back to the Title scene.
 */
using System.Collections.Generic;
using UnityEngine;

using Torravan;
using FOX3api;

public class GachaProxy : BaseProxy<GachaProxy>
{
    public enum BillboardColor
    {
        GOLD,
        RED,
        STANDARD,
    }

    /// <summary>
    /// Set once the featured-player download has run, so later event reloads do not start it again.
    /// </summary>
    private bool isGachaPlayersDownloaded = false;

    private GachaDrawOutDto resGachaDraw;
    /// <summary>
    /// The last draw request is null until WithdrawGacha or SetResumeRetryGachaData runs;
    /// IsLastGachaFree and RepeatLastGacha treat null as no previous draw.
    /// </summary>
    private GachaDrawInDto req;
    private List<ClientGachaEvent> gachaEvents = null;

    private Dictionary<int, GachaEventGroupDetail> gachaEventGroupDetails = null;

    public static GachaProxy Create(GameObject go)
    {
        GachaProxy p = go.AddComponent<GachaProxy>();

        p.InitProxy();

        return p;
    }

    public GachaConfigMeta LastGachaConfigMeta
    {
        get;
        private set;
    }

    public int LastGachaGroupId
    {
        get;
        private set;
    }

    public ConfigGachaCategoryType LastGachaCategory
    {
        get;
        private set;
    }

    public GachaDrawOutDto ResGachaDraw
    {
        get
        {
            return resGachaDraw;
        }

        set
        {
            resGachaDraw = value;

            // Unlike OnHttpSuccess, which writes the field directly, the setter also copies the
            // event counts and next step into HomeProxy; value must not be null because it is
            // dereferenced here.
            SingletonMono<HomeProxy>.instance.CopyGachaEventCountStatus(this.resGachaDraw.eventsCountStatus);
            SingletonMono<HomeProxy>.instance.CopyGachaNextStep(this.resGachaDraw.nextStep);
        }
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

    private void SetTutorialGachaId(GachaDrawOutDto resultDto)
    {
        // Runs only before the tutorial ends: the first drawn player's type id is kept for the
        // tutorial, and an empty result leaves the previous id.
        if (!SingletonMono<TutorialProxy>.instance.IsTutorialFinished)
        {
            if (resultDto.players.Count > 0)
            {
                SingletonMono<TutorialProxy>.instance.TutorialGachaPlayerId = resultDto.players[0].playerTypeId;
            }
        }
    }

    private void OnHttpSuccess(BaseDto param)
    {
        if (param.GetType() == typeof(GachaDrawOutDto))
        {
            GachaDrawOutDto resultDto = param as GachaDrawOutDto;

            this.resGachaDraw = resultDto;

            SetTutorialGachaId(resultDto);

            // Runs before the completion callback below, so the callback sees any step-gacha meta
            // update.
            UpdateStepGachaMeta();
        }
        else if (param.GetType() == typeof(TokenOutputDto))
        {
        }

        InvokeRequestCallback(this.httpSendRequest.lastCommand, param);

        return;
    }

    private void UpdateStepGachaMeta()
    {
        // Looks up the event by the request's sheetId, so it needs req and a matching event;
        // non-step events keep the meta chosen in WithdrawGacha.
        ClientGachaEvent gachaEvent = SingletonMono<GachaProxy>.instance.GetClientGachaEventById(this.req.sheetId);
        if (gachaEvent.isStep)
        {
            int index = GetMetaIndexByStepGacha(gachaEvent.groupId, gachaEvent);
            this.LastGachaConfigMeta = gachaEvent.metas[index];
        }
    }

    private void InvokeRequestCallback(HttpCommand command, BaseDto dto)
    {
        if (this.requestCompleted != null)
        {
            this.requestCompleted(command, dto);
        }
    }

    // callback when connection is failed
    private void OnHttpFailed(object param)
    {
        DebugUtils.Log("GachaProxy:OnHttpFailed:" + param);

        HttpResponseError error = (HttpResponseError)param;

        // True for CUSTOM and IGNORE handling; with any other handling value and no registered
        // handler, nothing is shown here.
        bool isDefaultAlertNotUseRequired = false;
        switch (error.handling)
        {
            case HttpResponseError.Handling.CUSTOM:
            case HttpResponseError.Handling.IGNORE:
                isDefaultAlertNotUseRequired = true;
                break;
        }

        if (this.requestFailed != null)
        {
            // 個別にエラー対応が必要な場合はハンドラを登録してここで処理する
            this.requestFailed(error);
            // One-shot: the handler is dropped after use, so each request that needs custom
            // handling registers its own.
            this.requestFailed = null;
        }
        else if (isDefaultAlertNotUseRequired)
        {
            DialogOk.InitParam param2 = DialogOk.InitParam.Create(
                DialogBase.InitParam.defaultSize,
                SingletonMono<LocalizationProxy>.instance.GetKey("Common.ErrorTitle"),
                error.message,
                OnClickDialogButton,
                null,
                "Normal",
                null
            );
            DialogOk.Create(this.gameObject, param2);
        }
    }

    public void OnClickDialogButton(object param)
    {
        Debug.Log("OnClickDialogButton:" + param);
        // The button closes the current dialog; DialogCloseCallback then sends the game to the
        // Title scene.
        DialogBase.currentDialog.Close(DialogCloseCallback);
    }

    public void DialogCloseCallback(object param)
    {
        SingletonMono<CommMarkPanel>.instance.SetDispForceOff(false);
        SingletonMono<SceneManager>.instance.ChangeScene(SceneManager.SceneName.Title, true);
    }

    // ガチャイベント
    public void LoadGachaEvents()
    {
        // ガチャ画面でガチャイベント情報を解析して、ガチャイベント情報を更新する
        SingletonMono<EventProxy>.instance.SetEventCallback(this.EventProxyCallback);
        // The reply comes back through EventProxyCallback.
        SingletonMono<EventProxy>.instance.GetAllEvents();
    }

    // HomeScene から Henshin へ移行したときなどに、遷移元で保持している情報をそのまま再利用できる場合には
    // ClientConfiguration を受け取らずに、保持している情報をそのクラス内で保持する。
    public void SetLoadedGachaEvents(GetEventsOutDto dto)
    {
        // Registers the callback so that later event fetches through EventProxy also reach this
        // proxy, even though this call uses the given dto and sends no request.
        SingletonMono<EventProxy>.instance.SetEventCallback(this.EventProxyCallback);

        this.gachaEvents = dto.events.gachaEvents;
        this.gachaEventGroupDetails = dto.events.gachaEventGroupDetails;

        InvokeRequestCallback(HttpCommand.get_events, dto);

        DownloadGachaPlayers();
    }

    public List<ClientGachaEvent> GetListOfGachaEvents()
    {
        return gachaEvents;
    }

    public Dictionary<int, GachaEventGroupDetail> GetDictOfEventGroupDetails()
    {
        // During the tutorial, a new dictionary holding only the configured tutorial group is
        // returned; otherwise the stored dictionary itself is returned, so changes to it affect
        // this proxy. Events must be loaded first, because the loop reads the stored dictionary.
        if (!SingletonMono<TutorialProxy>.instance.IsTutorialFinished)
        {
            Dictionary<int, GachaEventGroupDetail> dict = new Dictionary<int, GachaEventGroupDetail>();

            ServerMasterDatabase configuration = ServerMasterData.GetDatabase();
            int gachaGroupIdInTutorial = configuration.ConfigGame.configClientParams.tutorialGachaGroupId;

            foreach (KeyValuePair<int, GachaEventGroupDetail> pair in this.gachaEventGroupDetails)
            {
                if (pair.Value.id == gachaGroupIdInTutorial)
                {
                    dict.Add(pair.Key, pair.Value);
                }
            }

            DebugUtils.Assert(dict.Count > 0, "No gacha set for tutorial! (group id = " + gachaGroupIdInTutorial + ")");

            return dict;
        }

        return this.gachaEventGroupDetails;
    }

    public GachaEventGroupDetail GetGachaEventGroupDetail(int id)
    {
        Dictionary<int, GachaEventGroupDetail> dict = this.GetDictOfEventGroupDetails();

        // Returns null for an unknown id; during the tutorial only the tutorial group can be
        // found.
        if (dict.ContainsKey(id))
        {
            return dict[id];
        }

        return null;
    }

    public ClientGachaEvent GetClientGachaEventById(int id)
    {
        if (this.gachaEvents == null)
        {
            return null;
        }

        // Linear search returning the first match; null when events are not loaded or the id is
        // absent.
        int len = this.gachaEvents.Count;
        for (int i = 0; i < len; ++i)
        {
            if (this.gachaEvents[i].id == id)
            {
                return this.gachaEvents[i];
            }
        }

        return null;
    }

    public bool IsLastGachaFree()
    {
        if (this.req == null)
        {
            // No draw yet counts as free.
            return true;
        }

        return IsFreeGacha(this.LastGachaCategory);
    }

    public bool IsFreeGachaByGroupDetail(GachaEventGroupDetail groupDetail)
    {
        if (groupDetail == null)
        {
            return true;
        }

        return IsFreeGacha(groupDetail.categoryType);
    }

    public bool IsFreeGacha(ConfigGachaCategoryType categoryType)
    {
        switch (categoryType)
        {
            case ConfigGachaCategoryType.Standard:
                return false;

            case ConfigGachaCategoryType.Trade:
            case ConfigGachaCategoryType.Event:
            case ConfigGachaCategoryType.Premium:
                return true;
        }

        // Only Standard is paid; Trade, Event, Premium and any other category value count as free.
        return true;
    }

    public static bool IsAssetBundleImageName(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return false;
        }

        if (name.StartsWith("Assets/AssetBundles/"))
        {
            return true;
        }

        return false;
    }

    public static string GetAssetBundleImageName(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return string.Empty;
        }

        // The slash-prefixed form is removed first so that no leading slash is left behind, and
        // both forms are removed wherever they occur. Example:
        // "/Assets/AssetBundles/gacha/banner.png" becomes "gacha/banner.png".
        name = name.Replace("/Assets/AssetBundles/", string.Empty);
        name = name.Replace("Assets/AssetBundles/", string.Empty);

        return name;
    }

    public static bool IsHttpUrl(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return false;
        }

        path = path.ToLower();

        if (path.StartsWith("http"))
        {
            return true;
        }

        return false;
    }

    // ============================================================
    // Private Functions

    private void EventProxyCallback(HttpCommand command, BaseDto baseDto)
    {
        // Stores the same two collections as SetLoadedGachaEvents, then notifies and downloads in
        // the same order.
        GetEventsOutDto dto = baseDto as GetEventsOutDto;
        this.gachaEvents = dto.events.gachaEvents;
        this.gachaEventGroupDetails = dto.events.gachaEventGroupDetails;

        InvokeRequestCallback(HttpCommand.get_events, baseDto);

        DownloadGachaPlayers();
    }

    protected override void DestroyProxy()
    {

    }

    // ============================================================
    // ガチャ引く！！

    public void WithdrawGacha(
        int eventId,
        int sheetId,
        ConfigGachaCategoryType category,
        GachaConfigMeta configMeta,
        int groupId,
        bool isRetry)
    {
        Debug.Log("########## RequestGachaDraw ");

        // A new request object is made each time and kept for UpdateStepGachaMeta, IsLastGachaFree
        // and RepeatLastGacha.
        this.req = new GachaDrawInDto();
        this.req.sheetId = sheetId;
        this.req.eventId = eventId;
        this.req.retry = isRetry;

        // Stored before sending so RepeatLastGacha can resend with the same category, meta and
        // group.
        this.LastGachaCategory = category;
        this.LastGachaConfigMeta = configMeta;
        this.LastGachaGroupId = groupId;

        this.httpSendRequest.Send<GachaDrawOutDto>(HttpCommand.gacha_draw, this.req, null);
    }

    // ============================================================
    // リトライガチャで、その結果を受け取る

    public void GachaRetryAcceptCard()
    {
        BaseInputDto dto = new BaseInputDto();
        // The reply is a TokenOutputDto, which OnHttpSuccess only forwards to the completion
        // callback.
        this.httpSendRequest.Send<TokenOutputDto>(HttpCommand.gacha_retry_accept_card, dto, null);
    }

    // ============================================================
    // リトライガチャの結果を受け取る演出付きシーンへの移行の前準備

    public void SetResumeRetryGachaData(
        RetryGacha retryGacha,
        List<GachaAnimationEffect> animationEffects,
        ClientGachaEvent gachaEvent)
    {
        // 引いたガチャの結果を表す情報を作る
        GachaDrawOutDto resGacha = new GachaDrawOutDto();
        resGacha.players = retryGacha.drawnPlayers;
        resGacha.retryGacha = retryGacha;
        resGacha.animationEffects = animationEffects;

        // Assigned through the property so the retry result's event counts and next step are
        // copied into HomeProxy.
        this.ResGachaDraw = resGacha;

        // ガチャリトライ可能状態を判定するための準備
        this.req = new GachaDrawInDto();
        this.req.sheetId = retryGacha.gachaId;
        this.req.eventId = gachaEvent.eventMeta.eventId;
        this.req.retry = true;

        GachaEventGroupDetail groupDetail = GetGachaEventGroupDetail(gachaEvent.groupId);
        // Needs a group detail for gachaEvent.groupId; during the tutorial only the tutorial group
        // can be found.
        this.LastGachaCategory = groupDetail.categoryType;
        this.LastGachaGroupId = gachaEvent.groupId;

        int metaIndex = this.GetMetaIndexByStepGacha(gachaEvent.groupId, gachaEvent);
        this.LastGachaConfigMeta = gachaEvent.metas[metaIndex];
    }

    // 1枚が出たかどうか
    public bool IsSingleGacha()
    {
        // Fewer than two players counts as single, so an empty result does too; returns false when
        // no result is held.
        return this.resGachaDraw != null && this.resGachaDraw.players.Count < 2;
    }

    public RetryGacha GetRetryGacha()
    {
        if (this.resGachaDraw == null)
        {
            return null;
        }

        return this.resGachaDraw.retryGacha;
    }

    // ステップガチャの場合のメタデータのインデックスを確定する
    public int GetMetaIndexByStepGacha(
        int groupId,
        ClientGachaEvent gachaEvent)
    {
        // Non-step events and a negative next step both use index 0, and a step that is too large
        // is clamped to the last meta. Example: with 3 metas, next step 5 gives 2 and -1 gives 0.
        int metaIndex = 0;

        if (gachaEvent.isStep)
        {
            int nextStep = SingletonMono<HomeProxy>.instance.GetGachaNextStep(groupId, gachaEvent.id);
            if (nextStep >= 0)
            {
                metaIndex = nextStep;
                if (metaIndex >= gachaEvent.metas.Count)
                {
                    metaIndex = gachaEvent.metas.Count - 1;
                }
            }
        }

        return metaIndex;
    }


    // 前回と同じ内容でガチャを引く場合に利用する
    public void RepeatLastGacha(bool isRetry)
    {
        if (this.req == null)
        {
            // Without a previous draw, nothing is sent and no callback fires.
            return;
        }

        // Reuses the last event and sheet ids with the stored category, meta and group; only the
        // retry flag is new.
        WithdrawGacha(this.req.eventId,
            this.req.sheetId,
            this.LastGachaCategory,
            this.LastGachaConfigMeta,
            this.LastGachaGroupId,
            isRetry);
    }

    protected override void ResetProxy()
    {
    }

    public void SetLastGachaConfigMeta(GachaConfigMeta gacahConfigMeta)
    {
        this.LastGachaConfigMeta = gacahConfigMeta;
    }

    public string GetWebViewURL(ConfigGachaCategoryType categoryType)
    {
        ServerMasterDatabase configuration = ServerMasterData.GetDatabase();
        List<ConfigLink> links = configuration.ConfigLinks.configLink;

        if (links == null)
        {
            return string.Empty;
        }

        string key = string.Empty;
        switch (categoryType)
        {
            case ConfigGachaCategoryType.Standard:
            // Premium and any other unlisted category fall through to the standard key.
            default:
                key = "standardGachaInfo";
                break;

            case ConfigGachaCategoryType.Event:
                key = "eventGachaInfo";
                break;

            case ConfigGachaCategoryType.Trade:
                key = "tradeGachaInfo";
                break;
        }

        // The first link whose id matches the key wins; an empty string means no match or no
        // links.
        for (int i = 0, len = links.Count; i < len; ++i)
        {
            if (links[i].id == key)
            {
                return links[i].url;
            }
        }

        return string.Empty;
    }

    private void DownloadGachaPlayers()
    {
        if (this.isGachaPlayersDownloaded)
        {
            return;
        }

        // Goes through GetDictOfEventGroupDetails, so during the tutorial only the tutorial
        // group's players are downloaded.
        Dictionary<int, GachaEventGroupDetail> dict = SingletonMono<GachaProxy>.instance.GetDictOfEventGroupDetails();

        Dictionary<int, GachaEventGroupDetail>.Enumerator enumerator = dict.GetEnumerator();
        while (enumerator.MoveNext())
        {
            GachaEventGroupDetail groupDetail = enumerator.Current.Value;

            if (groupDetail.featuredPlayerIdAndRarity != null)
            {
                for (int i = 0, len = groupDetail.featuredPlayerIdAndRarity.Count; i < len; ++i)
                {
                    SceneShopGacha.GachaPlayerReward prize = new SceneShopGacha.GachaPlayerReward();

                    // Each entry holds a player id and a rarity separated by a comma, e.g.
                    // "1234,5" gives id 1234 and rarity 5; an entry whose parts do not parse is
                    // skipped.
                    string[] tmp = groupDetail.featuredPlayerIdAndRarity[i].Split(',');
                    if (int.TryParse(tmp[0], out prize.id) &&
                        int.TryParse(tmp[1], out prize.rarity))
                    {
                        Player p = GachaPlayerInfoCtrl.MakePlayer(prize);
                        SingletonMono<PlayerItemTextureLoader>.instance.DownloadPlayerItemBigResources(p, null);
                    }
                }
            }
        }

        // Set even if no players were queued, so a later load with new groups does not download
        // again.
        this.isGachaPlayersDownloaded = true;
    }
}
