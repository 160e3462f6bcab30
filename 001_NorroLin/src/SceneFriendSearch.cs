/*
 * Friend search screen. InitScene builds the footer, title bar and background, then requests
 * random friend candidates from FriendProxy. Either callback runs EndPrepEnd, which lets
 * IsFinishInitScene report ready. On success InitScroll fills a table with an ID-search widget, a
 * header showing friends against the limit, and one WidgetFriend per candidate whose last-login
 * text is not "over". Choosing a row, or a successful ID search, copies that profile into
 * FriendProxy's selected fields in Request mode and finishes toward FriendDeck. bButtonInFrame and
 * bSendSearch block input while a choice or search is pending.
 */
using FOX3api;
using System.Collections.Generic;
using Torravan;

public class SceneFriendSearch : SceneTop<SceneFriendSearch>
{
    enum Step
    {
        Init,
        Update,
        End,
    }

    /// <summary>
    /// EndPrepEnd moves this to Update, but no case in UpdateScene does anything.
    /// </summary>
    private Step step;

    /// <summary>
    /// False from PrepRequest until either list callback runs EndPrepEnd. IsFinishInitScene returns
    /// this value.
    /// </summary>
    bool bPrepEnd = false;

    /// <summary>
    /// Set by back, search and row click. It is cleared only when a search-error dialog closes or a
    /// search succeeds.
    /// </summary>
    bool bButtonInFrame = false;

    UnityEngine.GameObject ui;

    /// <summary>
    /// True from SendSearch until either search callback runs, so a second search cannot start
    /// meanwhile.
    /// </summary>
    bool bSendSearch = false;


    /// <summary>
    /// Pairs a profile with its last-login text, worked out once per candidate.
    /// </summary>
    class FriendInfo
    {
        public GetPublicProfileOutDto profile = null;
        public string lastLoginMessage = null;
    }

    /// <summary>
    /// Row i's clickCallbackParam is its index in this list, not in publicUsers.
    /// </summary>
    List<FriendInfo> friendInfoList = null;


    public SceneFriendSearch()
  : base()
    {
    }

    public override void Start()
    {
        base.Start();
    }

    public override void Update()
    {
        base.Update();
    }

    protected override void InitScene()
    {

        ui = SceneManager.instance.GetNowSceneUI();

        Header.MenuHeader.ShowInGameObject(ui,false);

        WidgetCommonFooter.Options foptions = new WidgetCommonFooter.Options();
        {
            foptions.backButtonPressed = OnBackButtonPressed;
        }
        // Back is the only footer option set.
        WidgetCommonFooter.Create(ui, foptions);


        WidgetCommonTitleBar.Create(ui, "Icons_Friend", LocalizationProxy.instance.GetKey("FriendSearch.TopHeader"));

        Menu.MenuBG.instance.ShowBackground("Init/SingleFiles/BG/BG_Common03.png", false);

        PrepRequest();
    }

    void PrepRequest()
    {
        bPrepEnd = false;

        // The busy mark stays shown until EndPrepEnd hides it, whichever callback runs.
        CommMarkPanel.instance.SetDisp(true);

        FriendProxy.instance.SetCompleteCallback(CallbackGetRandomFriendsList);
        // If this request fails, init still finishes without building the list.
        FriendProxy.instance.SetFailedCallback(FailedCallbackGetRandomFriendsList);
        FriendProxy.instance.SendGetRandomFriendsList();
    }


    void FailedCallbackGetRandomFriendsList(object param)
    {
        EndPrepEnd();
    }

    /// <summary>
    /// Shared ending for success and failure: hide the busy mark, move step on, and mark init done.
    /// </summary>
    void EndPrepEnd()
    {
        CommMarkPanel.instance.SetDisp(false);

        step = Step.Update;
        bPrepEnd = true;
    }


    void CallbackGetRandomFriendsList(HttpCommand command, BaseDto result)
    {

        // InitScroll runs before EndPrepEnd, so the rows exist by the time init is reported
        // finished.
        InitScroll();

        EndPrepEnd();
    }


    protected override bool IsFinishInitScene()
    {
        if (bPrepEnd)
        {
            return true;
        }

        return false;
    }

    protected override bool UpdateScene()
    {
        switch (step)
        {
            case Step.Init:
                {
                }
                break;

            case Step.Update:
                {
                }
                break;

            case Step.End:
                {
                }
                break;
        }

        return isFinish;
    }

    protected override void FinishScene()
    {
        // nextSceneName is set by back, row click or a successful search before isFinish becomes
        // true.
        SceneManager.instance.ChangeScene(nextSceneName, true);

    }



    void OnBackButtonPressed(object param)
    {
        // The flag is never cleared on this path, so back is a one-way exit.
        if (bButtonInFrame == true)
            return;
        bButtonInFrame = true;


        isFinish = true;
        nextSceneName = SceneManager.instance.PeekLastScene();
    }
    void OnButtonSearch(string id)
    {
        UnityEngine.Debug.Log("OnButtonSearch");
        // A pending search is checked first. Then bButtonInFrame rejects input while another
        // choice or an error dialog is open.
        if (bSendSearch == true)
            return;

        if (bButtonInFrame == true)
            return;
        bButtonInFrame = true;

        UnityEngine.Debug.Log("SEARCH");

        // The ID is kept in FriendProxy before sending. SceneFriendDeck clears it after a request
        // succeeds.
        FriendProxy.instance.keepSearchId = id;
        FriendProxy.instance.SetCompleteCallback(CallbackSearch);
        FriendProxy.instance.SetFailedCallback(FailedCallbackSearch);
        FriendProxy.instance.SendSearch(id);

        bSendSearch = true;
    }

    void OnDialogButtonPressed(object param)
    {
        // Closes the open error dialog and clears bButtonInFrame, so search and rows accept input
        // again.
        DialogBase.CurrentClose();
        bButtonInFrame = false;
    }

    void FailedCallbackSearch(object param)
    {
        // The failure param is cast to HttpResponseError without a check, and its type string
        // picks the message.
        HttpResponseError error = (HttpResponseError)param;

        // "FRIEND_DOES_NOT_EXIST" shows the not-found message. Any other error type uses the same
        // header with the failed-search message.
        if (error.type == "FRIEND_DOES_NOT_EXIST")
        {
            NormalDialog.InitParam args = NormalDialog.InitParam.Create(
                                            DialogBase.ButtonType.One,
                                            DialogBase.InitParam.defaultSize,
                                            LocalizationProxy.instance.GetKey("FriendDialog.HeaderNotFoundID"),
                                            LocalizationProxy.instance.GetKey("FriendDialog.MessageNotFoundID"),
                                            string.Empty,
                                            LocalizationProxy.instance.GetKey("Common.Ok"),
                                            string.Empty,
                                            OnDialogButtonPressed
                                            );

            NormalDialog.Create(ui, args);
        }
        else
        {

            NormalDialog.InitParam args = NormalDialog.InitParam.Create(
                                            DialogBase.ButtonType.One,
                                            DialogBase.InitParam.defaultSize,
                                            LocalizationProxy.instance.GetKey("FriendDialog.HeaderNotFoundID"),
                                            LocalizationProxy.instance.GetKey("FriendDialog.FaildSearch"),
                                            string.Empty,
                                            LocalizationProxy.instance.GetKey("Common.Ok"),
                                            string.Empty,
                                            OnDialogButtonPressed
                                            );

            NormalDialog.Create(ui, args);
        }

        // The search flag is cleared now, but bButtonInFrame stays set until the dialog's OK runs
        // OnDialogButtonPressed.
        bSendSearch = false;

    }

    void CallbackSearch(HttpCommand command, BaseDto result)
    {

        // The profile is read from FriendProxy.getPublicProfileOutDto; the result parameter is not
        // used.
        FriendProxy.instance.selectedName = FriendProxy.instance.getPublicProfileOutDto.user.name;
        FriendProxy.instance.selectedId = FriendProxy.instance.getPublicProfileOutDto.user.clientId;
        FriendProxy.instance.selectedPlayers = FriendProxy.instance.getPublicProfileOutDto.user.players;
        FriendProxy.instance.selectedDivisionId = FriendProxy.instance.getPublicProfileOutDto.user.divisionId;
        FriendProxy.instance.friendDeckMode = FriendProxy.FriendDeckMode.Request;
        // Mode Request makes SceneFriendDeck show only the request button for this user.
        isFinish = true;

        bSendSearch = false;
        bButtonInFrame = false;
        nextSceneName = SceneManager.SceneName.FriendDeck;
    }

    void InitScroll()
    {
        // Expects List/ScrollView/Table under ui. A missing child gives null, and the next lookup
        // throws NullReferenceException.
        UnityEngine.Transform Scroll = ui.transform.FindChild("List");
        UnityEngine.Transform ScrollView = Scroll.FindChild("ScrollView");
        UnityEngine.Transform widget = ScrollView.FindChild("Table");
        UnityEngine.GameObject tableObj = widget.gameObject;
        UITable tableClass = tableObj.GetComponent<UITable>();
        {
            // ID切符
            WidgetInvitationCode.InitParam param = WidgetInvitationCode.InitParam.Create(
                                                LocalizationProxy.instance.GetKey("FriendSearch.IDHeader"),
                                                LocalizationProxy.instance.GetKey("FriendSearch.IDInputHeader"),
                                                OnButtonSearch,
                                                true
                                                );
            WidgetInvitationCode sid = WidgetInvitationCode.Create(tableObj, param);
            // The prefixes 01_, 02_ and 03_ put the search box, header and rows in that order when
            // the children are sorted by name.
            sid.gameObject.name = "01_SearchID";
        }
        {
            // レコメンドヘッダ
            UnityEngine.GameObject prefab_RecommendHeader = Torravan.BundleResource.Load<UnityEngine.GameObject>("Prefabs/SceneUI/SceneFriendSearch/FriendRecommendHeader.prefab");
            UnityEngine.GameObject newRecommendHeader = NGUITools.AddChild(tableObj, prefab_RecommendHeader);
            UILabel friendNum = newRecommendHeader.transform.FindChild("Number").gameObject.GetComponent<UILabel>();
            // Passes the counts as strings; for example, 12 friends with limit 50 gives the
            // arguments "12" and "50".
            friendNum.text = LocalizationProxy.instance.GetKey("Friend.FriendNum", new string[] { FriendProxy.instance.nowFriendNum.ToString(), FriendProxy.instance.friendLimit.ToString() });

            newRecommendHeader.name = "02_RecommendHeader";
        }

        // Stays 0 when publicUsers is null or empty, so no rows are built and only the search box
        // and header appear.
        int num = 0;

        friendInfoList = new List<FriendInfo>();
        if (FriendProxy.instance.multiPublicUserOutDto.publicUsers != null && FriendProxy.instance.multiPublicUserOutDto.publicUsers.Count > 0)
        {
            for (int i = 0, max = FriendProxy.instance.multiPublicUserOutDto.publicUsers.Count; i < max; ++i)
            {
                FriendInfo fi = new FriendInfo();
                fi.profile = FriendProxy.instance.multiPublicUserOutDto.publicUsers[i];
                fi.lastLoginMessage = SceneFriend.GetLastLoginMessage(fi.profile.lastLogin);

                // Skipped users shift the indices. For example, 5 users with the second one "over"
                // give 4 rows, numbered 0–3 in friendInfoList.
                if (fi.lastLoginMessage == "over")
                {
                    continue;
                }
                friendInfoList.Add(fi);
            }

            num = friendInfoList.Count;
        }



        UnityEngine.GameObject prefab_Friend = Torravan.BundleResource.Load<UnityEngine.GameObject>("Prefabs/SceneUI/SceneFriend/WidgetFriend.prefab");
        UIPanel panel = null;
        for (int i = 0; i < num; ++i)
        {
            // オブジェクト作成
            UnityEngine.GameObject obj = NGUITools.AddChild(tableObj, prefab_Friend);

            // 名前を付ける
            InfiniteItemBehavior elementBehavior = obj.GetComponent<InfiniteItemBehavior>();
            if(elementBehavior != null)
            {
                // The prefab's InfiniteItemBehavior is removed from each row.
                Destroy(elementBehavior);
            }

            // Gives names such as 03_Recommend00 and 03_Recommend07. Two digits keep name order
            // numeric up to 99; 03_Recommend100 would sort between 03_Recommend10 and
            // 03_Recommend11.
            obj.name = string.Format("03_Recommend{0:00}", i);



            // 最初にパネルを見つける
            if (panel == null)
            {
                // Found once from the first row and then shared by every row.
                panel = NGUITools.FindInParents <UIPanel>(obj);
            }

            WidgetFriend widgetFriend = obj.GetComponent<WidgetFriend>();
            WidgetFriend.Options options;
            options = new WidgetFriend.Options();
            {
                options.isRequest = false;
                options.name = friendInfoList[i].profile.user.name;
                options.level = friendInfoList[i].profile.user.level;
                options.lastLoginDate = friendInfoList[i].lastLoginMessage;
                options.panel = panel;
                // Row size comes from the prefab's own sizeWidget.
                options.size = new UnityEngine.Vector3(widgetFriend.sizeWidget.width, widgetFriend.sizeWidget.height, 0.0f);
                options.clickCallbackFunc = OnButtonClick;
                // The boxed index comes back to OnButtonClick as param and is cast to int there.
                options.clickCallbackParam = i;

                options.players = friendInfoList[i].profile.user.players;
                options.divisionId = friendInfoList[i].profile.user.divisionId;

                options.enabled = true;

            }
            widgetFriend.Setup(options);
        }


        // 整列再配置をして反映
        tableClass.Reposition();

    }


    /// <summary>
    /// Reads friendInfoList at the clicked index and leaves bButtonInFrame set, because isFinish
    /// ends the scene.
    /// </summary>
    void OnButtonClick(object param)
    {

        if (bButtonInFrame == true)
            return;

        bButtonInFrame = true;
        UnityEngine.Debug.Log("OnButtonClick");
        int i = (int)param;

        FriendProxy.instance.selectedName = friendInfoList[i].profile.user.name;
        FriendProxy.instance.selectedId = friendInfoList[i].profile.user.clientId;
        FriendProxy.instance.selectedPlayers = friendInfoList[i].profile.user.players;
        FriendProxy.instance.selectedDivisionId = friendInfoList[i].profile.user.divisionId;
        FriendProxy.instance.friendDeckMode = FriendProxy.FriendDeckMode.Request;
        isFinish = true;
        nextSceneName = SceneManager.SceneName.FriendDeck;
    }

    /// <summary>
    /// Turns on scrollCollider only when the content is larger than the panel's clip region along
    /// the scroll axis, comparing finalClipRegion z and w as width and height. For example, on a
    /// vertical view with bounds height 800 and clip height 600, the collider is enabled; with
    /// height 500 it is disabled, along with every UIDragScrollView under tblObj. Other movement
    /// types leave expandFlg false and take the disabling path. A null scrollView does nothing, and
    /// a null collider still disables the drag scripts.
    /// </summary>
    void SetScrollCollision(UnityEngine.BoxCollider scrollCollider, UIScrollView scrollView, UnityEngine.GameObject tblObj)
    {
        if (scrollView != null)
        {
            bool expandFlg = false;
            if (scrollView.movement == UIScrollView.Movement.Horizontal)
            {
                UnityEngine.Vector4 clip = scrollView.panel.finalClipRegion;
                if (scrollView.bounds.size.x > clip.z)
                {
                    expandFlg = true;
                }
            }
            else if (scrollView.movement == UIScrollView.Movement.Vertical)
            {
                UnityEngine.Vector4 clip = scrollView.panel.finalClipRegion;
                if (scrollView.bounds.size.y > clip.w)
                {
                    expandFlg = true;
                }
            }

            if (expandFlg == true)
            {
                if (scrollCollider != null)
                {
                    scrollCollider.enabled = true;
                }
            }
            else
            {
                if (scrollCollider != null)
                {
                    scrollCollider.enabled = false;
                }
                // スクロールできない時は子供のスクロールも殺しておく
                UIDragScrollView[] scl = tblObj.GetComponentsInChildren<UIDragScrollView>();
                foreach (UIDragScrollView d in scl)
                {
                    d.enabled = false;
                }
            }
        }
    }

}
