/*
 * Builds the paid lottery screen: it asks GachaProxy for lottery events, turns each non-free event
 * group into a GachaInfo page, fetches the page images, and then shows the pages in a SwipeFooter
 * carousel. Control runs InitScene → PrepRequest → RequestGetEvent; the get_events reply reaches
 * ProxyCallback, then LoadPreloadDatas, then the ImagePool download, then the asset bundle loads,
 * then SetupVisual, and finally EndPrepEnd. Scene init counts as finished only when that chain is
 * done and every page's player controller has reported loaded. A draw runs the cost check dialog,
 * then the confirm dialog, then RequestGachaDraw; the gacha_draw reply goes through the same
 * ProxyCallback. The shared bPushButton flag and the stored footer state block overlapping input
 * while a dialog or request is open.
 */
using UnityEngine;
using System.Collections.Generic;
using Torravan;
using FOX3api;

/// <summary>
/// シーン_ガチャ
/// </summary>
public class SceneShopGacha : SceneTop<SceneShopGacha>
{
	/// <summary>
	/// ステップ
	/// </summary>
    private enum Step
    {
        /// <summary>
        /// Init is the enum's zero value, so a new scene starts here, and UpdateScene does nothing
        /// until EndPrepEnd moves the scene to Update.
        /// </summary>
        Init,
        /// <summary>
        /// Only in this step does UpdateScene refresh the remaining-count labels each frame.
        /// </summary>
        Update,
        End,
    }

    /// <summary>ガチャドロー情報</summary>
    private class DrawInfo
    {
        /// <summary>
        /// A snapshot of the chosen event, meta, category and group. It is captured once the cost
        /// check passes, read by RequestGachaDraw after the confirm dialog's OK, and set back to
        /// null in OnClickConfirmDialog.
        /// </summary>
        public ClientGachaEvent gachaEvent;
        public GachaConfigMeta gachaConfigMeta;
        public ConfigGachaCategoryType categoryType;
        public int groupId;

        /// <summary>
        /// The constructor takes groupId first, which differs from the field order; call sites pass
        /// the arguments in constructor order.
        /// </summary>
        public DrawInfo(int groupId, ClientGachaEvent gachaEvent, GachaConfigMeta gachaConfigMeta, ConfigGachaCategoryType categoryType)
        {
            this.gachaEvent = gachaEvent;
            this.gachaConfigMeta = gachaConfigMeta;
            this.categoryType = categoryType;
            this.groupId = groupId;
        }
    }

    /// <summary>ガチャ_プレイヤー報酬</summary>
    public class GachaPlayerReward
    {
        /// <summary>
        /// Player id parsed from the first part of an "id,rarity" entry in MakePaidGachaLIst.
        /// </summary>
        public int id;
        /// <summary>
        /// Rarity parsed from the second part of the same entry.
        /// </summary>
        public int rarity;
    }

    /// <summary>
    /// ガチャ情報
    /// </summary>
    public class GachaInfo
    {
        /// <summary>
        /// One GachaInfo exists per non-free event group. Its position in nowGachaInfoList is also
        /// its page index in the carousel.
        /// </summary>
        public int groupId;

        /// <summary>
        /// Event for the group's first lottery meta id. MakePaidGachaLIst assigns it for each info
        /// it builds, and the priority sort reads it.
        /// </summary>
        public ClientGachaEvent singleEvent;
        /// <summary>
        /// Config meta picked from singleEvent.metas, using the current step index for step events
        /// and 0 otherwise.
        /// </summary>
        public GachaConfigMeta singleGachaConfigMeta;

        /// <summary>
        /// Event for the group's second meta id, or null when the group lists only one id.
        /// </summary>
        public ClientGachaEvent multiEvent;
        public GachaConfigMeta multiGachaConfigMeta;

        /// <summary>
        /// Null when the group has no top image. Otherwise it is either an asset bundle image name
        /// or an HTTP URL, and that form decides how the image is fetched.
        /// </summary>
        public string bannerUrl;
        public string webviewUrl;

        /// <summary>
        /// May start as a preset number, which MakePaidGachaLIst replaces with a background path.
        /// </summary>
        public string bgUrl;
        public string buttonUrl;

        public string eyeCatcher;

        /// <summary>
        /// Filled by PreloadAllDownloaded only for banners that ImagePool holds after the download.
        /// </summary>
        public Texture2D bannerTex;
        public int playerDispIndex;

        /// <summary>
        /// Featured players for this group; MakePaidGachaLIst creates the list even when it stays
        /// empty.
        /// </summary>
        public List<GachaPlayerReward> playerRewardList;

        /// <summary>
        /// Zero-based current step. GetGachaConfigMetaIndex sets it as a side effect, and
        /// MakeEventInfo reads it for the step texts.
        /// </summary>
        public int stepMetaIdx;

        /// <summary>
        /// Passed through DrawInfo into the draw request.
        /// </summary>
        public ConfigGachaCategoryType categoryType;
    }

    /// <summary>
    /// Group id of the page to bring forward, with -1 meaning none. SearchSelectGroupIdFromList
    /// sets it back to -1 once it matches.
    /// </summary>
    public static int selectGroupId = -1;

    private Step step;

    /// <summary>
    /// Set true only by EndPrepEnd, at the end of the loading chain.
    /// </summary>
    private bool bPrepEnd;

    /// <summary>
    /// Created lazily in CreateGachaButton and walked every frame in the Update step. A null list
    /// means there is nothing to refresh.
    /// </summary>
    private List<UpdateButtonInfo> updateButtonInfoList;

    /// <summary>
    /// Set by GachaInfoLoaded once the loaded count reaches the page count. CallbackChange also
    /// reads it to decide whether to load only the current page.
    /// </summary>
    private bool allPlayersLoaded;					// ギャラリーに読み込まれるプレイヤー

    /// <summary>
    /// Same order and length as nowGachaInfoList, so a single index addresses both.
    /// </summary>
    private GameObject[] prefabGachaInfoObjects;	// ギャラリーに表示されるガチャオブジェクト
    /// <summary>
    /// Counts player-load callbacks, not pages shown; it only ever increases within the scene.
    /// </summary>
    private int firstIndex;

    /// <summary>
    /// Loaded once from the bundle and reused as the template for every page.
    /// </summary>
    private GameObject prefabGachaInfo;

    /// <summary>
    /// Rebuilt from scratch on each MakePaidGachaLIst call.
    /// </summary>
    private List<GachaInfo> nowGachaInfoList;
    /// <summary>
    /// HTTP image URLs that go to ImagePool before the pages are built.
    /// </summary>
    private List<string> downloadUrlList;
    /// <summary>
    /// JIT asset bundle image names loaded asynchronously before the pages are built;
    /// completedCount is compared against its size.
    /// </summary>
    private List<string> assetBundleUrlList;

	/// <summary>
	/// Most recent draw reply, written in ProxyCallback before GachaResultPage reads it.
	/// </summary>
	private GachaDrawOutDto resGachaDraw;
    /// <summary>
    /// True while a draw, dialog or webview flow is open. Every button handler returns early while
    /// it is set, and the cancel, close and result paths clear it.
    /// </summary>
    private bool bPushButton;


    /// <summary>
    /// Non-null only between a passed cost check and the confirm dialog's answer.
    /// </summary>
    private DrawInfo drawInfo;

    private GameObject ui;

    /// <summary>
    /// The first button made by CreateGachaButton, handed to the tutorial helper in EndPrepEnd.
    /// </summary>
    private UIWidget tutorialButton;

    /// <summary>外部アセットのロード完了数</summary>
    private int completedCount;

    private NormalDialog normalDialog;

    /// <summary>
    /// Created in SetupVisual. The button handlers call SetEnabled on it, so they depend on
    /// SetupVisual having run.
    /// </summary>
    private SwipeFooter swipeFooter;
    /// <summary>
    /// Footer state returned by SetEnabled(false) when a flow starts; the cancel paths pass it back
    /// to SetEnabled to restore the footer.
    /// </summary>
    private bool swipeFooterKeepEnabled;

    /// <summary>
    /// Kept so OnInfoWebViewButton can close the dialog that OnClickInformation opened.
    /// </summary>
    private InfoWebViewDialog infoWebViewDialog;

    private UIScrollView page1ScrollView;
    private Vector2 scrollPanelOffset;

    /// <summary>
    /// シーン初期化
    /// </summary>
    protected override void InitScene()
    {
        // Cleared so IsFinishInitScene stays false until the whole loading chain ends.
        bPrepEnd = false;

        ui = SceneManager.instance.GetNowSceneUI();
        // Hides the menu header inside this scene's UI object.
        Header.MenuHeader.ShowInGameObject(ui, false);
        // Starts the asynchronous chain that ends in EndPrepEnd.
        PrepRequest();
    }

    /// <summary>
    /// シーン初期化完了判定
    /// </summary>
    /// <returns>インスタンス無効</returns>
    protected override bool IsFinishInitScene()
    {
        // Both flags are needed: bPrepEnd alone would let init finish before the players on each
        // page have loaded.
        return bPrepEnd && allPlayersLoaded;
    }

    protected override void FinishedFadeInScene()
    {
        // Resident assets for the detail scene are created after fade-in. FinishScene frees them
        // unless the next scene is that detail scene.
        SceneShopGachaDetail.CreateResidentAsset();
    }

    /// <summary>
    /// Registered as the SwipeFooter back handler. It is ignored while a flow is open or the scene
    /// is already finishing, so one press leads to one rollback.
    /// </summary>
    void OnBackButtonPressed(System.Object param)
    {
        if(bPushButton)
        {
            return;
        }
        if (this.isFinish)
        {
            return;
        }
        this.isFinish = true;
        nextSceneName = SceneManager.SceneName.Home;
        // Rolls back to Home right away; isFinish also stops further button handling.
        SceneManager.instance.RollbackScene(this.nextSceneName);
    }


    /// <summary>
    /// シーン更新
    /// </summary>
    /// <returns>処理が終わったか</returns>
    protected override bool UpdateScene()
    {
        // Only the Update step does work here; the Init and End steps just wait.
        switch(step)
        {
        case Step.Init:
            // なにもしない
            break;
        case Step.Update:
            UpdateAllButtonInfo();
            break;
        case Step.End:
            // なにもしない
            break;
        }

        // Handlers set isFinish (along with nextSceneName) when leaving, so this return is how the
        // scene asks to end.
        return isFinish;
    }

    /// <summary>
    /// シーン終了
    /// </summary>
    protected override void FinishScene()
    {
		// Removes this scene's callback so later GachaProxy replies no longer reach ProxyCallback
		// after the scene ends.
		GachaProxy.instance.SetCompleteCallback(null);

        // Going to the detail scene keeps its resident assets; any other target frees them.
        if (nextSceneName != SceneManager.SceneName.ShopGachaDetail)
        {
            SceneShopGachaDetail.FreeResidentAsset();
        }
        // nextSceneName was set by whichever handler set isFinish.
        SceneManager.instance.ChangeScene(this.nextSceneName, true);
    }

    /// <summary>
    /// 事前リクエスト
    /// </summary>
    void PrepRequest()
    {
        // Cleared again so calling this directly also resets init completion.
        bPrepEnd = false;

        // The communication mark stays visible until EndPrepEnd hides it.
        CommMarkPanel.instance.SetDisp(true);

        RequestGetEvent();
    }

    /// <summary>
    /// 事前リクエスト終了
    /// </summary>
    void EndPrepEnd()
    {
        // Hides the mark shown in PrepRequest.
        CommMarkPanel.instance.SetDisp(false);
        
        // From now on UpdateScene refreshes button info each frame.
        step = Step.Update;
        bPrepEnd = true;

        // tutorialButton is null if no page created a button.
        TutorialHelper.instance.ProgressTutorialIfTutorialMode(tutorialButton,null,null);
    }

    #region リクエスト

    void RequestGetEvent()
    {
        // The callback must be registered before the load so the get_events reply is routed here.
        // The same callback later receives the gacha_draw reply.
        GachaProxy.instance.SetCompleteCallback(this.ProxyCallback);
        GachaProxy.instance.LoadGachaEvents();
    }

    /// <summary>
    /// Dispatches on the command. Commands other than the two below are ignored.
    /// </summary>
    void ProxyCallback(HttpCommand command, BaseDto dto)
    {
        switch(command)
        {
            case HttpCommand.get_events:
                // Events are now in GachaProxy, so the page list and the downloads can be built.
                LoadPreloadDatas();
            break;
            case HttpCommand.gacha_draw:
                // The cast gives null if the dto is some other type. The reply is also stored on
                // GachaProxy.
                resGachaDraw = dto as GachaDrawOutDto;
                GachaProxy.instance.ResGachaDraw = resGachaDraw;
                // Unlocks input and moves the scene to the detail scene.
                this.GachaResultPage();
            break;
        }
    }

    #endregion

    void RequestGetHome()
    {
        // Asks for home data first; HomeProxyCallback then continues with the event request.
        HomeProxy.instance.SetCompleteCallback(this.HomeProxyCallback);
        HomeProxy.instance.GetHomeData();
    }

    void HomeProxyCallback(HttpCommand command, BaseDto baseDto)
    {
        DebugUtils.Log("********* HomeProxyCallback !!");

        // request get_events
        RequestGetEvent();
    }

    /// <summary>
    /// ImagePool calls this after its download finishes. It copies each downloaded banner texture
    /// into its GachaInfo, then starts the asset bundle stage.
    /// </summary>
    void PreloadAllDownloaded()
    {
        //画像を登録する
        for(int i = 0; i < nowGachaInfoList.Count; i++)
        {
            //webとか登録してない場合は処理しない
            if( nowGachaInfoList[i].bannerUrl == null ) continue;
            //ダウンロードされていないデータは保存しない
            if(ImagePool.instance.TextureExists(nowGachaInfoList[i].bannerUrl) == false) continue;
            // Only banners with a URL that ImagePool actually holds get a texture; the others keep
            // bannerTex null.
            nowGachaInfoList[i].bannerTex = ImagePool.instance.GetTexture(nowGachaInfoList[i].bannerUrl);
        }

        // The HTTP stage always runs before the bundle stage, so SetupVisual sees both kinds of
        // image ready.
        StartAssetBundleLoad();        		
    }
    
    /// <summary>
    /// 外部アセットの取得が完了
    /// </summary>
    /// <param name="tex">画像</param>
    void CompleteAssetBundleLoad(Texture2D tex)
    {
        // 完了数を増やす
        completedCount++;
        // 最後まで終わっていたら、セットアップする
        if (completedCount >= assetBundleUrlList.Count)
        {
            // Runs once the callback count reaches the list size. For example, 3 queued names call
            // SetupVisual on the third completion. The texture passed in is not kept;
            // MakeEventInfo loads bundle images again through BundleResource.Load.
            this.SetupVisual();
        }
    }
    
    /// <summary>
    /// ロード開始
    /// </summary>
    void StartAssetBundleLoad()
    {
        // 画像が一つもダウンロードしていない
        if (assetBundleUrlList == null || assetBundleUrlList.Count <= 0)
        {
            // With nothing to load, the pages are built at once, so a null or empty list still
            // ends the chain.
            this.SetupVisual();
            return;
        }
        
        // ロード
        this.completedCount = 0;
        // The counter is reset before any load starts. A name queued twice starts two loads and
        // counts two completions, so the total still matches the list size.
        for (int i = 0; i < assetBundleUrlList.Count; i++)
        {
            string key = GachaProxy.GetAssetBundleImageName(assetBundleUrlList[i]);
            BundleResource.LoadAsync<Texture2D>(key, this.CompleteAssetBundleLoad);
        }
    }

    /// <summary>
    /// Entry point after get_events. It builds the page list, then downloads HTTP images or skips
    /// straight to the bundle stage.
    /// </summary>
    void LoadPreloadDatas()
    {
        var gachaEvents = GachaProxy.instance.GetListOfGachaEvents();       
        var gachaEventGroupDetail = GachaProxy.instance.GetDictOfEventGroupDetails();

        // Fills nowGachaInfoList, downloadUrlList and assetBundleUrlList, which the steps below
        // read.
        MakePaidGachaLIst(gachaEvents, gachaEventGroupDetail);

        //ダウンロードするデータがない場合はデータ取得開始
        if(downloadUrlList == null || downloadUrlList.Count <= 0)
        {
            // Without HTTP images the ImagePool stage is skipped, but bundle loading still runs.
            StartAssetBundleLoad();         
            return;
        }

        // Copies the URL list into an array for PrepareDownload, keeping any duplicates.
        string[] url = new string[downloadUrlList.Count];
        for( int i = 0; i < url.Length; i++ )
        {
            url[i] = downloadUrlList[i];
        }
        ImagePool.instance.PrepareDownload(url);
        // PreloadAllDownloaded continues the chain when the download completes.
        ImagePool.instance.StartDownload(PreloadAllDownloaded);
    }
    
    /// <summary>
    /// ガチャボタンを作成
    /// </summary>
    /// <param name="btnObj"></param>
    /// <param name="func"></param>
    /// <param name="gachaInfo"></param>
    /// <param name="gachaEvent"></param>
    /// <param name="gachaConfigMeta"></param>
    void CreateGachaButton(GameObject btnObj, SimpleButtonBase.buttonCallBack func, GachaInfo gachaInfo, ClientGachaEvent gachaEvent, GachaConfigMeta gachaConfigMeta)
    {
        // Keeps only the first button created. When a page has both kinds, the multi button is
        // created first, so it is the one kept.
        if ( tutorialButton == null )
        {
            tutorialButton = SimpleButtonUtility.GetButtonWidget(btnObj);
        }

        // The GachaInfo goes in as the callback parameter, and OnDrawGachaSingle and
        // OnDrawGachaMulti cast it back.
        SimpleSpriteButton btn = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(btnObj, func, gachaInfo);
        Transform transform = btn.gameObject.transform;
        // The button prefab needs a TitleLabel_Meta child, because the result is used without a
        // null check.
        UILabel label = transform.FindChild("TitleLabel_Meta").GetComponent<UILabel>();
        label.text = gachaConfigMeta.goButtonText;
        
        // The cost label is optional; buttons without it just skip the cost text.
        Transform costLabel = transform.FindChild("CostLabel");
        if(costLabel != null)
        {
            UILabel costLabelWidget = costLabel.gameObject.GetComponent<UILabel>();
            costLabelWidget.text = LocalizationProxy.instance.GetKey("GachaTop.Cost", gachaConfigMeta.costAmount.ToString());
        }

        // Count and reset data are read from HomeProxy by event id, not by group.
        CountAndResetTime cr = HomeProxy.instance.GetGachaCountAndResetTime(gachaEvent.id);
        // The button is disabled only for limited lotteries with a known reset time and no
        // remaining count. For example, limited with resetTime 0 and remainingCount 0 is disabled,
        // while resetTime -1 leaves it enabled.
        if( gachaConfigMeta.limitType != ConfigLimitType.LIMIT_TYPE_DEFAULT
        &&  cr != null
        &&  cr.resetTime >= 0
        &&  cr.remainingCount <= 0)
        {
            btn.SetEnable(false, false);
        }

        // Makes sure the per-frame refresh has a list to walk.
        if(updateButtonInfoList == null) updateButtonInfoList = new List<UpdateButtonInfo>();
    }

    /// <summary>
    /// ボタン更新
    /// </summary>
    void UpdateAllButtonInfo()
    {
        if(updateButtonInfoList != null)
        {
            // Count is read once before the loop.
            int k = updateButtonInfoList.Count;
            for(int i = 0; i < k; ++i)
            {
                UpdateCoreButtonInfo(updateButtonInfoList[i]);
            }
        }
    }

    /// <summary>
    /// Refreshes one remaining-count label. The label hides once the reset time has passed, or when
    /// the lottery has no limit or no count data.
    /// </summary>
    void UpdateCoreButtonInfo(UpdateButtonInfo info)
    {
        // Null entries are skipped.
        if( info == null ) return;

        if(info.remainLabelObj != null)
        {
            // The UILabel is fetched again on every call.
            info.uiLabelRemainTime = info.remainLabelObj.GetComponent<UILabel>();

            CountAndResetTime cr = HomeProxy.instance.GetGachaCountAndResetTime(info.eventId);
            bool hide = false;
            if( info.gachaConfigMeta.limitType != ConfigLimitType.LIMIT_TYPE_DEFAULT
            &&  cr != null
            &&  cr.resetTime >= 0)
            {
                // Current time and reset time both come from HttpSendRequest, so the comparison
                // uses the same source for both values.
                System.DateTime nowTime = HttpSendRequest.GetCurrentDateTime();
                System.DateTime resetTime = HttpSendRequest.ConvertLongToDateTime(cr.resetTime);

                // For example, with the reset time one second in the past, the label and its base
                // hide; one second in the future, the label shows the remaining count.
                if(nowTime > resetTime)
                {
                    hide = true;
                }
                else
                {
                    info.uiLabelRemainTime.text = LocalizationProxy.instance.GetKey("GachaTop.RemainCount", cr.remainingCount.ToString());
                }
            }
            else
            {
                // Unlimited lotteries and those without a record or reset time never show the
                // count.
                hide = true;
            }

            if(hide)
            {
                // Hiding is one-way; nothing here turns these objects back on.
                info.remainLabelObj.SetActive(false);
                if(info.baseObj != null) info.baseObj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Fills one page from its GachaInfo: which buttons show, the title and count texts, the banner
    /// and the info button. Pages with neither event return before any text or image is set.
    /// </summary>
    void MakeEventInfo(GameObject go, GachaInfo gachaInfo)
	{
        Transform buttons = go.transform.FindChild("Buttons");

        GameObject singleButton = buttons.FindChild("ButtonSingle").gameObject;
        GameObject multiButton = buttons.FindChild("ButtonMulti").gameObject;

        ClientGachaEvent eventInfo = null;
        GachaConfigMeta gachaConfigMeta = null;


        // Only the multi event exists: the single button is hidden and the multi button is moved
        // to x = 0 to centre it.
        if (gachaInfo.singleEvent == null && gachaInfo.multiEvent != null)
        {
            singleButton.SetActive(false);
            multiButton.SetActive(true);
            Vector3 btnPos = multiButton.transform.localPosition;
            multiButton.transform.localPosition = new Vector3(0, btnPos.y, btnPos.z);

            CreateGachaButton(multiButton, OnDrawGachaMulti, gachaInfo, gachaInfo.multiEvent, gachaInfo.multiGachaConfigMeta);
            eventInfo = gachaInfo.multiEvent;
            gachaConfigMeta = gachaInfo.multiGachaConfigMeta;
        }
        else if (gachaInfo.singleEvent != null && gachaInfo.multiEvent == null)
        {
            // Only the single event exists: the same centring is applied to the single button.
            singleButton.SetActive(true);
            multiButton.SetActive(false);
            Vector3 btnPos = singleButton.transform.localPosition;
            singleButton.transform.localPosition = new Vector3(0, btnPos.y, btnPos.z);

            CreateGachaButton(singleButton, OnDrawGachaSingle, gachaInfo, gachaInfo.singleEvent, gachaInfo.singleGachaConfigMeta);
            eventInfo = gachaInfo.singleEvent;
            gachaConfigMeta = gachaInfo.singleGachaConfigMeta;
        }
        else if (gachaInfo.singleEvent != null && gachaInfo.multiEvent != null)
        {
            // Both buttons keep their prefab positions. Titles and details then come from the
            // single event.
            singleButton.SetActive(true);
            multiButton.SetActive(true);
            CreateGachaButton(multiButton, OnDrawGachaMulti, gachaInfo, gachaInfo.multiEvent, gachaInfo.multiGachaConfigMeta);
            CreateGachaButton(singleButton, OnDrawGachaSingle, gachaInfo, gachaInfo.singleEvent, gachaInfo.singleGachaConfigMeta);
            eventInfo = gachaInfo.singleEvent;
            gachaConfigMeta = gachaInfo.singleGachaConfigMeta;
        }
        else
        {
            // Without events, the title, banner and info button setup below are all skipped.
            return;
        }

        //タイトル関連
        if (eventInfo != null)
        {
            // The page prefab must have Title/TitleText; TextLabel may be missing, and then all
            // text setup is skipped.
            UILabel titleLabel = go.transform.FindChild("Title/TitleText").GetComponent<UILabel>();
            Transform textLabel = go.transform.FindChild("TextLabel");
            if (textLabel != null)
            {
                // Stays true when no count block applies. The count labels are then hidden and the
                // centred details label is used.
                bool bCountInfo = true;

                UILabel labelTitleLabel = textLabel.FindChild("LabelTitle").GetComponent<UILabel>();
                UILabel remainNow = textLabel.FindChild("RemainNow").GetComponent<UILabel>();
                UILabel remainMax = textLabel.FindChild("RemainMax").GetComponent<UILabel>();
                UILabel detailsLabel = textLabel.FindChild("detailsText").GetComponent<UILabel>();
                UILabel detailsLabelCenter = textLabel.FindChild("detailsTextCenter").GetComponent<UILabel>();

                // Step lotteries show the current step and the total instead of a remaining count.
                if (eventInfo.isStep)
                {
                    // ステップガチャ

                    int totalStep = eventInfo.totalSteps;

                    labelTitleLabel.text = LocalizationProxy.instance.GetKey("GachaTop.StepTitle");
                    // stepMetaIdx is zero-based, so it is shown plus one. For example, index 1 of
                    // 5 steps shows "2" as the current step.
                    remainNow.text = (gachaInfo.stepMetaIdx + 1).ToString();
                    remainMax.text = LocalizationProxy.instance.GetKey("GachaTop.StepMax", totalStep.ToString());

					// Details and title come from the meta of the current step, not from metas[0].
					detailsLabel.SetLineEndWrapText(eventInfo.metas [gachaInfo.stepMetaIdx].detailsText);
                    bCountInfo = false;

					SetGachaTitle (titleLabel, eventInfo.metas [gachaInfo.stepMetaIdx].titleText);
                }
                else
                {
                    // online
                    CountAndResetTime cr = HomeProxy.instance.GetGachaCountAndResetTime(eventInfo.id);
                    // Same limited-with-reset-time test as CreateGachaButton, but without the
                    // remaining-count check, so the count also shows when it is 0.
                    if (gachaConfigMeta.limitType != ConfigLimitType.LIMIT_TYPE_DEFAULT && cr != null && cr.resetTime >= 0)
                    {
                        labelTitleLabel.text = LocalizationProxy.instance.GetKey("GachaTop.RemainTitle");
                        remainNow.text = cr.remainingCount.ToString();
                        remainMax.text = LocalizationProxy.instance.GetKey("GachaTop.RemainTime"); ;

                        // Details go to the non-centred label beside the count block.
                        detailsLabel.SetLineEndWrapText(eventInfo.metas[0].detailsText);
                        bCountInfo = false;
                    }

					// Non-step titles always come from the first meta.
					SetGachaTitle (titleLabel, eventInfo.metas [0].titleText);
                }

                // The count block is hidden and the centred label shows the first meta's details.
                if (bCountInfo)
                {
                	// 回数情報を非表示
                    labelTitleLabel.gameObject.SetActive(false);
                    remainNow.gameObject.SetActive(false);
                    remainMax.gameObject.SetActive(false);
                    detailsLabel.gameObject.SetActive(false);
                    detailsLabelCenter.SetLineEndWrapText(eventInfo.metas[0].detailsText);
                }
                else
                {
                	// 回数情報を表示
                    detailsLabelCenter.gameObject.SetActive(false);
                }
            }
        }

		//バナー画像
        Transform bannerTr = go.transform.FindChild("ButtonBanner");

        // The page prefab must have ButtonBanner/Button with a UITexture.
        UITexture bg = bannerTr.FindChild("Button").GetComponent<UITexture>();
        // Without a banner URL the prefab's texture is left as it is.
        if (string.IsNullOrEmpty(gachaInfo.bannerUrl))
        {

        }
		else
		{
	        // Bundle names are loaded synchronously; JIT ones were loaded earlier in
	        // StartAssetBundleLoad.
	        if (GachaProxy.IsAssetBundleImageName(gachaInfo.bannerUrl))
	        {
	            var key = GachaProxy.GetAssetBundleImageName(gachaInfo.bannerUrl);
	            bg.mainTexture = BundleResource.Load<Texture2D>(key);
	        }
	        else
	        {
	            // HTTP banners come from ImagePool, filled during the download stage.
	            bg.mainTexture = ImagePool.instance.GetTexture(gachaInfo.bannerUrl);
	        }
		}

        Transform infoBtn = go.transform.FindChild("I_Btn");
        // The info button is wired only when there is a webview URL.
        if (!string.IsNullOrEmpty(gachaInfo.webviewUrl)) {
            SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(infoBtn.gameObject, OnClickInformation, gachaInfo);
        }
        
    }

    /// <summary>
    /// Sets the label text directly.
    /// </summary>
    private void SetGachaTitle (UILabel label, string title)
    {
        label.text = title;
    }

    /// <summary>
    /// Draw flow for the multi event. It locks input and the footer, checks the balance, then
    /// either shows the shortage dialog or stores DrawInfo and opens the confirm dialog.
    /// </summary>
    void OnDrawGachaMulti(System.Object param)
    {
        if (this.bPushButton)
        {
            return;
        }
        this.bPushButton = true;
        // The footer's state is saved so the cancel paths can restore it.
        swipeFooterKeepEnabled = swipeFooter.SetEnabled(false);

        GachaInfo gachaInfo = (GachaInfo)param;
        // The local balance for the meta's cost type, used as currentPoint in both dialogs.
        long costType = UserProxy.instance.GetLocalCurrency(gachaInfo.multiGachaConfigMeta.costType, null);
        DebugUtils.Log("costType=" + gachaInfo.multiGachaConfigMeta.costType);
        // If the balance is short, the shortage dialog opens here and bPushButton stays set until
        // OnClickNoCostPaidDialog runs.
        bool bOK = CheckAndCallDialogGachaDraw(
            gameObject,
            LocalizationProxy.instance.GetKey("GachaTop.NoCostDialog.Title"),
            LocalizationProxy.instance.GetKey("GachaTop.NoCostDialog.ForPaidMessage", gachaInfo.multiGachaConfigMeta.noCostText),
            costType,
            gachaInfo.multiGachaConfigMeta.costAmount, 
            OnClickNoCostPaidDialog);

        // チケット不足ならやめる
        if (!bOK)
        {
            return;
        }

        // ダブルチェック
        this.drawInfo = new DrawInfo(gachaInfo.groupId, gachaInfo.multiEvent, gachaInfo.multiGachaConfigMeta, gachaInfo.categoryType);
        // Both of the dialog's buttons call OnClickConfirmDialog.
        ShowGachaConfirmationDialog(
            gameObject,
            costType, gachaInfo.multiGachaConfigMeta, OnClickConfirmDialog);
    }

    /// <summary>
    /// Handles both buttons of the confirm dialog; the parameter is the button position boxed as an
    /// int.
    /// </summary>
    private void OnClickConfirmDialog(System.Object param)
    {
        // A non-int parameter would throw at this unboxing cast.
        DialogBase.ButtonPosition pos = (DialogBase.ButtonPosition) (int) param;
        // Without DrawInfo there is nothing to request, so the tap is handled as a cancel.
        if (this.drawInfo == null)
        {
            pos = DialogBase.ButtonPosition.Left;
        }
        switch(pos)
        {
            case DialogBase.ButtonPosition.Right:
                // OK
                DialogBase.CurrentClose();

                // RequestGachaDraw reads drawInfo, so it must run before drawInfo is cleared
                // below. bPushButton stays true until GachaResultPage.
                RequestGachaDraw();
                break;
            default:
                // NG
                this.bPushButton = false;
                // Cancel unlocks input and turns the footer back on.
                swipeFooterKeepEnabled = swipeFooter.SetEnabled(true);
                break;
        }
        // Cleared on every path, so a second answer is handled as a cancel.
        this.drawInfo = null;
    }


    /// <summary>
    /// Same flow as OnDrawGachaMulti, using the single event and its meta.
    /// </summary>
    void OnDrawGachaSingle(System.Object param)
    {
        if (this.bPushButton)
        {
            return;
        }
        this.bPushButton = true;
        // Saved footer state, as in the multi flow.
        swipeFooterKeepEnabled = swipeFooter.SetEnabled(false);

        GachaInfo gachaInfo = (GachaInfo)param;
        // Balance for the single meta's cost type.
        long costType = UserProxy.instance.GetLocalCurrency(gachaInfo.singleGachaConfigMeta.costType, null);
        DebugUtils.Log("costType=" + gachaInfo.singleGachaConfigMeta.costType);
        bool bOK = CheckAndCallDialogGachaDraw(
            gameObject,
            LocalizationProxy.instance.GetKey("GachaTop.NoCostDialog.Title"),
            LocalizationProxy.instance.GetKey("GachaTop.NoCostDialog.ForPaidMessage", gachaInfo.singleGachaConfigMeta.noCostText),
            costType,
            gachaInfo.singleGachaConfigMeta.costAmount,
            OnClickNoCostPaidDialog);

        // チケット不足ならやめる
        if (!bOK)
        {
            return;
        }

        // ダブルチェック

        this.drawInfo = new DrawInfo(gachaInfo.groupId, gachaInfo.singleEvent, gachaInfo.singleGachaConfigMeta, gachaInfo.categoryType);
        // Confirm dialog for the single draw; both buttons call OnClickConfirmDialog.
        ShowGachaConfirmationDialog(
            gameObject,
            costType, gachaInfo.singleGachaConfigMeta, OnClickConfirmDialog);
    }
        
    /// <summary>
    /// （無料ガチャ）「そのガチャはまだ引けません」ダイアログのOKが押された（というか、他のダイアログが開くまでのお約束だが）
    /// </summary>
    /// <param name="param"></param>
    void OnClickNoCostFreeDialog(System.Object param)
    {
        // Closes the current dialog, restores the footer to its saved state and unlocks input.
        DialogBase.CurrentClose();
        swipeFooter.SetEnabled(swipeFooterKeepEnabled);
        this.bPushButton = false;
    }    
        
    void OnClickNoCostPaidDialog(System.Object param)
    {
        // Handles both buttons of the shortage dialog by position.
        DialogBase.ButtonPosition pos = (DialogBase.ButtonPosition)(int)param;
        switch (pos)
        {
            case DialogBase.ButtonPosition.Right:
                // チケット購入
                DialogBase.CurrentClose();

                {
                    // Setting isFinish makes FinishScene change to the coin shop on the next
                    // update. bPushButton stays set, so no further taps are handled in the
                    // meantime.
                    isFinish  = true;
                    // The shop is switched to coin mode before the scene changes.
                    ShopProxy.instance.mode = ShopProxy.Mode.Coin;
                    nextSceneName = SceneManager.SceneName.ShopCoin;
                }
                break;

            default:
                // Any other button restores the saved footer state and unlocks input.
                swipeFooter.SetEnabled(swipeFooterKeepEnabled);
                this.bPushButton = false;
                break;
        }
    }

    /// <summary>
    /// Close handler for the webview dialog opened by OnClickInformation.
    /// </summary>
    void OnInfoWebViewButton(System.Object param)
    {
        //ウィンドウを閉じる
        infoWebViewDialog.Close();
        // Unlocks input after the close; the footer goes back to its saved state.
        this.bPushButton = false;
        swipeFooter.SetEnabled(swipeFooterKeepEnabled);
    }

    /// <summary>
    /// Opens the group's webview in a dialog, using the same lock and footer handling as the draw
    /// buttons.
    /// </summary>
    void OnClickInformation(System.Object param)
    {
        if (this.bPushButton)
        {
            return;
        }
        this.bPushButton = true;
        swipeFooterKeepEnabled = swipeFooter.SetEnabled(false);

        GachaInfo eventInfo = (GachaInfo)param;
        // Always non-empty here, because MakeEventInfo wires this handler only when webviewUrl is
        // set.
        string url = eventInfo.webviewUrl;
        
        DebugUtils.Log("GACHA WEBVIEW url=" + url);

        InfoWebViewDialog.InitParam pararm = InfoWebViewDialog.InitParam.Create(
            InfoWebViewDialog.InitParam.defaultSize,
            LocalizationProxy.instance.GetKey("GachaTop.InfoDialog.Title"),
            LocalizationProxy.instance.GetKey("Common.Close"),
            OnInfoWebViewButton,
            url);

        // The dialog is parented to the current scene object and kept so its close handler can
        // reach it.
        infoWebViewDialog = InfoWebViewDialog.Create(
            SceneManager.instance.GetNowSceneGameObject(),
            pararm);
            
    }

    //---------------------------------------以降はライブラリ的なもの
    void TestRegistPlayerReward(GachaInfo info, ClientGachaEvent gachaEvent)
    {
        // The list is created if missing, then three entries are appended.
        if(info.playerRewardList == null)
        {
           info.playerRewardList = new List<GachaPlayerReward>();
        }

        // Adds three rewards with rarity 1. The id base depends on the first meta id, plus i; with
        // the default base the ids are 10030, 10031 and 10032.
        for(int i = 0; i < 3; i++)
        {
            var playerInfo = new GachaPlayerReward();

            switch(gachaEvent.metas[0].id)
            {
            case 100:
                playerInfo.id = (int)10001 + i;
                break;
            case 1001:
                playerInfo.id = (int)10010 + i;
                break;
            case 1000:
                playerInfo.id = (int)10020 + i;
                break;
            default:
                playerInfo.id = (int)10030 + i;
                break;
            }

            playerInfo.rarity = 1;

            info.playerRewardList.Add(playerInfo);
        }
    }

    /// <summary>
    /// Builds one carousel page per GachaInfo, configures the SwipeFooter around them, and then
    /// closes the loading chain.
    /// </summary>
    void SetupVisual()
    {
        GameObject uiGameObject = SceneManager.instance.GetNowSceneUI();
        Transform panelTrans = uiGameObject.transform.FindChild("Panel");
        GameObject panelRoot = panelTrans.gameObject;
        
        var options = new SwipeFooter.Options();
        options.backButtonPressed = this.OnBackButtonPressed;

        // Page count, also the size of both page arrays.
        int k = this.nowGachaInfoList.Count;
        // Fixed carousel settings: 5 plates shown, a pager, fades, and page 0 first.
        options.dispPlateNum = 5;
        options.pageTable = new GameObject[k];
        options.usePager  = true;
        options.useFade   = true;
        options.startNo   = 0;

        // Stored so CallbackChange and LoadGachaInfoCtrlForIndex can reach the pages by index.
        prefabGachaInfoObjects = new GameObject[k];
        if(prefabGachaInfo == null)
        {
            // Loaded only once, because the field is reused on later calls.
            prefabGachaInfo = BundleResource.Load<GameObject>(
                                "Prefabs/SceneUI/SceneShopGacha/GachaInfo.prefab");
        }
        
        // Each page is created under Panel and filled. It starts hidden; the footer then shows the
        // current page.
        for (int i = 0; i < options.pageTable.Length; i++)
        {
            GameObject gachaInfo = NGUITools.AddChild(panelRoot, prefabGachaInfo);
            // Two-digit names, for example page 3 becomes "GachaInfo03".
            gachaInfo.name = string.Format("GachaInfo{0:00}", i);
            options.pageTable[i] = gachaInfo;
            prefabGachaInfoObjects[i] = gachaInfo;

            this.MakeEventInfo(gachaInfo, this.nowGachaInfoList[i]);

            gachaInfo.SetActive(false); // ここで非表示
        }

        options.platePathTable = new string[k];
        for (int i = 0; i < options.pageTable.Length; i++)
        {
            // Every plate uses the same prefab.
            options.platePathTable[i] = "Prefabs/SceneUI/SceneShopGacha/GachaSwipeFooterPlate.prefab";
        }

        // The footer calls back on page changes and for plate setup.
        options.callbackChange = this.CallbackChange;
        options.callbackSetupPlate = this.CallbackSetupPlate;

        // Layout values passed to the footer as they are.
        options.loop = false;
        options.circleScale = new Vector2(1.1f, 0.1f);
        options.centerPosition = new Vector3(0, -435, 0);
        options.radius = 480;
        options.normalScale = 0.9f;
        options.smallScale = 0.5f;
        options.pagerPosition = new Vector2(0, 15);

        // Must exist before any button handler runs, because those handlers call SetEnabled on it.
        this.swipeFooter = SwipeFooter.Create(uiGameObject, options);

        // Marks the first half of init done and starts the tutorial.
        this.EndPrepEnd();
    }

    /// <summary>
    /// NOTE: 以前指定したガチャIDが見つかったらそのガチャの位置にページをもっていく
    /// </summary>
	private int SearchSelectGroupIdFromList(List<GachaInfo> gachaInfoList)
	{
		// A null list maps to page 0.
		if (gachaInfoList == null)
		{
			return 0;
		}

		int count = gachaInfoList.Count;
		// Returns the first page whose group matches selectGroupId and clears the selection, so it
		// is used only once. For example, with groups [5, 9, 12] and selection 9 it returns 1;
		// with no match it returns 0.
		for (int i = 0; i < count; i++)
		{
			// NOTE: GroupIDが一致したらロードした際の順位を決定
			if (gachaInfoList[i].groupId == selectGroupId)
			{
				selectGroupId = -1;
				return i;
			}
		}
		return 0;
	}

    /// <summary>
    /// Footer page-change callback. It clears the player info of the page being left and starts
    /// player loading for the new one.
    /// </summary>
    void CallbackChange(int now, int pre, GameObject nowObj, GameObject prevObj)
    {
		// 今表示されている以外のプレイヤー情報は破棄する
		if (prevObj != null)
		{
			// Only pages that have a player controller are cleared.
			var target = prevObj.transform.FindChild("GachaPlayerInfoCtrl");
			{
				if (target != null)
				{
					var ctrl = target.gameObject.GetComponent<GachaPlayerInfoCtrl>();

					ctrl.Clear();
				}
			}
		}

        if (nowObj != null)
        {
            // After the first full load, only the page being shown reloads its players.
            if (this.allPlayersLoaded)
            {
                this.LoadGachaInfoCtrlForIndex(now);
            }
            else
            {
                // ギャラリーの数だけ、ロードする production/#21204 一番最初から指定したプレイヤーが表示されない
                for (int i = 0; i < this.prefabGachaInfoObjects.Length; i++)
                {
                    // Before that, every page loads, starting at the current one and wrapping. For
                    // example, now = 3 with 5 pages gives 3, 4, 0, 1, 2.
                    this.LoadGachaInfoCtrlForIndex((now + i) % this.prefabGachaInfoObjects.Length);
                } 
            }
        }
    }

    /// <summary>
    /// Sets up the player controller of page index with the matching GachaInfo; that controller's
    /// loaded callback is GachaInfoLoaded.
    /// </summary>
    private void LoadGachaInfoCtrlForIndex(int index)
    {
        GameObject gachaInfo = this.prefabGachaInfoObjects[index];
        Transform target = gachaInfo.transform.FindChild("GachaPlayerInfoCtrl");
        // Pages without the child get no controller setup and no loaded callback.
        if (target != null)
        {
            // プレイヤー情報
            var ctrl = target.gameObject.GetComponent<GachaPlayerInfoCtrl>();
            var options = new GachaPlayerInfoCtrl.Options();
            options.gachaInfo = this.nowGachaInfoList[index];
            options.playersLoaded = this.GachaInfoLoaded;
            ctrl.Setup(options);
        }
    }

    private void GachaInfoLoaded()
    {
        // Counts loaded callbacks. For example, with 5 pages, allPlayersLoaded becomes true on the
        // fifth.
        firstIndex++;
        if (firstIndex >= prefabGachaInfoObjects.Length)
        {
            this.allPlayersLoaded = true;
        }
    }

    /// <summary>
    /// Sets up the footer plate for page no with the same event choice as MakeEventInfo: the single
    /// event when present, otherwise the multi event.
    /// </summary>
    void CallbackSetupPlate(int no, GameObject obj)
    {
        GachaInfo gachaInfo = nowGachaInfoList[no];

        ClientGachaEvent eventInfo = null;

        if (gachaInfo.singleEvent == null && gachaInfo.multiEvent != null)
        {
            eventInfo = gachaInfo.multiEvent;
        }
        else if (gachaInfo.singleEvent != null && gachaInfo.multiEvent == null)
        {
            eventInfo = gachaInfo.singleEvent;
        }
        else if (gachaInfo.singleEvent != null && gachaInfo.multiEvent != null)
        {
            eventInfo = gachaInfo.singleEvent;
        }
        else
        {
            // Without events the plate is left unconfigured.
            return;
        }

        //スワイプフッターのお皿
        WidgetGachaPlate widgetGachaPlate = obj.GetComponent<WidgetGachaPlate>();
        var swipeFooterPlateOptions = new WidgetGachaPlate.Options();
        swipeFooterPlateOptions.gachaEvent = eventInfo;
        swipeFooterPlateOptions.gachaInfo = gachaInfo;

        // The plate component is added when missing, so setup also works on a plate prefab that
        // lacks it.
        if(widgetGachaPlate == null) {
            widgetGachaPlate = obj.AddComponent<WidgetGachaPlate>();
        }        
        widgetGachaPlate.Setup(swipeFooterPlateOptions);
    }

    bool IsSingleGacha(ClientGachaEvent evt)
    {
        // A null event counts as single.
        if(evt == null) return true;

        // Only the first meta's draw minimum decides. For example, drawMin 10 gives false, and
        // drawMin 1 gives true.
        if(evt.metas[0].drawMin > 1)
        {
            return false;
        }

        return true;
    }

    private int GachaInfoCompareByPriority(GachaInfo a, GachaInfo b)
    {
        // Sorts by ascending single-event priority. For example, priorities 3 and 7 give a
        // negative result, so the priority 3 page comes first.
        return a.singleEvent.eventMeta.priority - b.singleEvent.eventMeta.priority;
    }

    private int GetGachaConfigMetaIndex(GachaInfo gachaInfo, ClientGachaEvent gachaEvent)
    {
        // Step lotteries take their meta index from GachaProxy for this group and also store it in
        // stepMetaIdx; non-step lotteries use index 0.
        var isGachaStep = gachaEvent.isStep;
        if(isGachaStep)
        {
            gachaInfo.stepMetaIdx = GachaProxy.instance.GetMetaIndexByStepGacha(gachaInfo.groupId, gachaEvent);

            return gachaInfo.stepMetaIdx;
        }
        else
        {
            return 0;
        }
    }

    void MakePaidGachaLIst(List<ClientGachaEvent> gachaEvents, Dictionary<int, GachaEventGroupDetail> gachaEventGroupDetail)
    {
        // All three lists are recreated on each call, so results from a previous call do not carry
        // over.
        nowGachaInfoList = new List<GachaInfo>();

        downloadUrlList = new List<string>();
        assetBundleUrlList = new List<string>();

        // With no groups the lists stay empty; LoadPreloadDatas then skips the download and
        // SetupVisual builds zero pages.
        if (gachaEventGroupDetail == null || gachaEventGroupDetail.Count <= 0)
        {
            return;
        }

        foreach (KeyValuePair<int, GachaEventGroupDetail> item in gachaEventGroupDetail)
        {
            var eventItem = item.Value;

            // Free groups are skipped, so only paid groups become pages.
            bool isFreeGacha = GachaProxy.instance.IsFreeGachaByGroupDetail(eventItem);
            if (isFreeGacha)
            {
                continue;
            }

            var info = new GachaInfo();

            //ガチャグループID
            info.groupId = eventItem.id;
            // Group id and category are passed on later to the draw request.
            info.categoryType = eventItem.categoryType;

            //ガチャ画像
            if(!string.IsNullOrEmpty(eventItem.topImage))
            {
                // An empty top image leaves the banner null, and it is then skipped at every later
                // stage.
                info.bannerUrl = eventItem.topImage;
            }
            else
            {
                info.bannerUrl = null;//バナーデータ自体がないということは画像なしということだからnull
            }

            //背景
            if(!string.IsNullOrEmpty(eventItem.background))
            {
                // A background that is neither a bundle name nor an HTTP URL, and that parses as
                // an integer, is replaced by a preset path. Any other value is kept unchanged.
                info.bgUrl = eventItem.background;
                if(GachaProxy.IsAssetBundleImageName(info.bgUrl) == false
                && GachaProxy.IsHttpUrl(info.bgUrl) == false)
                {
                    //数字かどうか
                    int bgNum = 0;
                    if(int.TryParse(info.bgUrl, out bgNum))
                    {
                        // The preset path goes through the same queueing checks as the other
                        // images below.
                        info.bgUrl = GetGachaBGImagePathFromPresetNo(bgNum);
                    }
                }
            }
            else
            {
                info.bgUrl = null;
            }
            //購入ボタン
            if(!string.IsNullOrEmpty(eventItem.buttonImage))
            {
                // Button image, queued below in the same way as the banner.
                info.buttonUrl = eventItem.buttonImage;
            }
            else
            {
                info.buttonUrl = null;
            }

            //ガチャイベント
            info.singleEvent = GachaProxy.instance.GetClientGachaEventById(eventItem.gachaMetaIds[0]);
            // For step lotteries this call also stores the current step in info.stepMetaIdx as a
            // side effect. When the single event is a step event, its index is kept after the
            // multi event is read, and MakeEventInfo then reads that index for its text.
            var idxS = GetGachaConfigMetaIndex(info, info.singleEvent);
            // The index comes from the line above: the step index or 0.
            info.singleGachaConfigMeta = info.singleEvent.metas[idxS];

            //2個目がある場合は2件目も取る
            if(eventItem.gachaMetaIds.Count > 1)
            {
                // Second meta id; reading it can overwrite stepMetaIdx, which the next lines deal
                // with.
                info.multiEvent = GachaProxy.instance.GetClientGachaEventById(eventItem.gachaMetaIds[1]);
                var idxM = GetGachaConfigMetaIndex(info, info.multiEvent);
                info.multiGachaConfigMeta = info.multiEvent.metas[idxM];
                if (info.singleEvent.isStep) info.stepMetaIdx = idxS;
            }
            else
            {
                // Groups with one id get no multi button.
                info.multiEvent = null;
            }

            //webview
            info.webviewUrl = eventItem.webview;
            info.eyeCatcher = eventItem.eyeCatcher;

            // プレイヤー情報
            info.playerRewardList = new List<GachaPlayerReward>();

            // NOTE: プレイヤーアバターがある時
            if (eventItem.featuredPlayerIdAndRarity != null)
            {
                // Each entry is "id,rarity". For example, "1234,5" becomes id 1234 and rarity 5,
                // while an entry with one part or a non-integer part is dropped.
                int count = eventItem.featuredPlayerIdAndRarity.Count;
                for (int i = 0; i < count; i++)
                {
                    var playerInfo = new GachaPlayerReward();
                    // 画像
                    string[] players = eventItem.featuredPlayerIdAndRarity[i].Split(',');

                    // TryParse writes into the new object even when it fails, but an entry that
                    // fails is never added.
                    if (players.Length > 1 && int.TryParse(players[0], out playerInfo.id) && int.TryParse(players[1], out playerInfo.rarity))
                    {
                        info.playerRewardList.Add(playerInfo);
                    }
                }
            }

            // Added before image queueing, so list order is the order of the loop until the sort
            // at the end.
            this.nowGachaInfoList.Add(info);



            // 非同期処理
            if (GachaProxy.IsAssetBundleImageName(info.bannerUrl))
            {
                // Only bundle images under the JIT folder are queued for async loading; the others
                // are used directly later.
                if (info.bannerUrl.IndexOf("Assets/AssetBundles/JIT/") >= 0)
                {
                    assetBundleUrlList.Add(info.bannerUrl);                    
                }
            }
            else if (GachaProxy.IsHttpUrl(info.bannerUrl))
            {
                // HTTP images go to the ImagePool download list.
                downloadUrlList.Add(info.bannerUrl);
            }

            // Button image, classified in the same way as the banner.
            if (GachaProxy.IsAssetBundleImageName(info.buttonUrl))
            {
                if (info.buttonUrl.IndexOf("Assets/AssetBundles/JIT/") >= 0)
                {
                    assetBundleUrlList.Add(info.buttonUrl);
                }
            }
            else if (GachaProxy.IsHttpUrl(info.buttonUrl))
            {
                downloadUrlList.Add(info.buttonUrl);
            }


            // Background, classified in the same way, including any preset path.
            if (GachaProxy.IsAssetBundleImageName(info.bgUrl))
            {
                if (info.bgUrl.IndexOf("Assets/AssetBundles/JIT/") >= 0)
                {
                    assetBundleUrlList.Add(info.bgUrl);
                }
            }
            else if (GachaProxy.IsHttpUrl(info.bgUrl))
            {
                downloadUrlList.Add(info.bgUrl);
            }
        }

        // The sort sets the final page order, and with it the indexes used by every page array and
        // callback.
        nowGachaInfoList.Sort(GachaInfoCompareByPriority);
    }

    private string GetGachaBGImagePathFromPresetNo(int presetNo)
    {
        // Both branches return the same common background path, so the result does not depend on
        // presetNo.
        if(presetNo < 0)
        {
            return "Init/SingleFiles/BG/BG_Common01.png";
        }

        return "Init/SingleFiles/BG/BG_Common01.png";
    }

    /// <summary>
    /// Sends the draw for the stored DrawInfo. The free flag is false because this scene lists only
    /// paid groups, and the reply comes back through ProxyCallback as gacha_draw.
    /// </summary>
    private void RequestGachaDraw()
    {
        // Event id comes from the event meta, and gacha id from the event itself.
        int eventId = drawInfo.gachaEvent.eventMeta.eventId;
        int gachaId = drawInfo.gachaEvent.id;
        bool freeGacha = false;

        GachaProxy.instance.WithdrawGacha(eventId, gachaId, this.drawInfo.categoryType, this.drawInfo.gachaConfigMeta, this.drawInfo.groupId, freeGacha);
    }

    /// <summary>
    /// ガチャ結果
    /// </summary>
    private void GachaResultPage()
    {
        // Input is unlocked before the scene changes.
        this.bPushButton = false;

        Debug.Log("** HttpGachaDrawResponse **");
        // Number of players in the reply, used only for logging below.
        int k = resGachaDraw.players.Count;
        DebugUtils.Log("NUM=" + k);

        string text = "Num:" + k;

        for (int i = 0; i < k; i++)
        {
            // Builds a log line per player; missing data logs -1.
            text += "\n" + i + " playerId=" + GetPlayerIdFromGachaResponse(i);
        }
        DebugUtils.Log(text);
        
        // Ending the scene here makes FinishScene keep the detail scene's resident assets and
        // change to that scene.
        isFinish = true;
        TransitionManager.instance.PlayLoadingAnimation();
        nextSceneName = SceneManager.SceneName.ShopGachaDetail;
    }

    /// <summary>
    /// Safe lookup for logging: it returns -1 when the reply or its players list is missing, or
    /// when the index is out of range.
    /// </summary>
    private int GetPlayerIdFromGachaResponse(int index)
    {
        if (resGachaDraw == null)
        {
            return -1;
        }

        if (resGachaDraw.players == null)
        {
            return -1;
        }

        if (resGachaDraw.players.Count <= index)
        {
            return -1;
        }

        // The player id is cast to int for the result.
        return (int) resGachaDraw.players[index].player.playerId;
    }
    
    //--------------------------------------
	/// <summary>
	/// 購入ダイアログを出してＯＫだったらコールバックを実行する
	/// </summary>
	public static void ShowGachaConfirmationDialog(
		GameObject parent, 
		long currentPoint,
		GachaConfigMeta meta,
		SimpleButtonBase.buttonCallBack callback)
	{
		// The message shows the cost, the cost type, the current balance and the balance after
		// paying; for example, balance 300 and cost 100 show 200 after. Both buttons get the same
		// callback, which tells them apart by the position parameter.
		var options = DialogYesNo.InitParam.Create(
			DialogBase.InitParam.defaultSize,
			LocalizationProxy.instance.GetKey("GachaTop.Confirm.Title"),
			LocalizationProxy.instance.GetKey(
				"GachaTop.Confirm.Message",
				meta.costAmount.ToString(),
				ShopProxy.instance.GetCostTypeString(meta.costType),
				currentPoint.ToString(),
				(currentPoint-meta.costAmount).ToString()),
			callback,
			callback);		//NG用

		// The dialog is parented to the object passed in.
		DialogYesNo.Create(parent, options);
	}

	/// <summary>
	/// ガチャ購入ダイアログを出してＯＫだったらコールバックを実行する
	/// </summary>
	public static bool CheckAndCallDialogGachaDraw(
		GameObject parent,
		string title, string text,
		long currentPoint,
		long costAmount,
		SimpleButtonBase.buttonCallBack callback)
	{
		// Only a strictly smaller balance fails; for example, 100 against a cost of 100 returns
		// true and no dialog is shown.
		if(currentPoint < costAmount)
		{
			// A text naming the balance and the cost is appended to the caller's message.
			string lastText = LocalizationProxy.instance.GetKey("GachaTop.NoCostDialog.YouNeedCoins", currentPoint.ToString(), costAmount.ToString());

			// Both buttons go to the same callback, which branches on button position.
			var options = DialogYesNo.InitParam.Create(
				DialogBase.InitParam.defaultSize,
			    title,
				text + lastText,
				callback,
				callback);		//何回やっても変わんないけど

			DialogYesNo.Create(parent, options);
			// false tells the caller that a dialog is open and the draw must stop.
			return false;
		}

		return true;
	}
    #region ミニクラス
    /// <summary>
    /// ボタン情報
    /// </summary>
    public class UpdateButtonInfo {
        /// <summary>
        /// Event id used to look up count and reset data in HomeProxy.
        /// </summary>
        public int eventId;
        /// <summary>
        /// Filled from remainLabelObj on each refresh.
        /// </summary>
        public UILabel uiLabelRemainTime;
        /// <summary>
        /// Label object that is hidden once its count no longer applies.
        /// </summary>
        public GameObject remainLabelObj;
        /// <summary>
        /// Optional object hidden together with the label.
        /// </summary>
        public GameObject baseObj;
        /// <summary>
        /// Meta whose limit type decides whether the count is shown.
        /// </summary>
        public GachaConfigMeta gachaConfigMeta;
    }
    #endregion
}
