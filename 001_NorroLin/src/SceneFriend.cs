/*
 * Friend list scene. Init builds the footer, title bar and background, then requests the friend
 * list and holds init open until the reply arrives. The reply is filtered into friendInfoList:
 * pending requests first in Menu mode, then friends, dropping anyone whose last login is four
 * months or more ago. The list feeds a scroll view that fills rows through OnLoadItem. Tapping a
 * row sends a profile search, and its reply stores the profile in FriendProxy and picks FriendDeck
 * or MatchSetting as the next scene. The footer buttons or that reply set isFinish, and
 * FinishScene changes to nextSceneName.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

using Torravan;
using FOX3api;

/// <summary>
/// シーン SceneFriend
/// </summary>
public class SceneFriend : SceneTop<SceneFriend>
{
    /// <summary> ステップ</summary>
    enum Step : int
    {
        Init = 0,
        Update,
        End,
    }

    private Step step;
    /// <summary>
    /// Gates IsFinishInitScene; false from PrepRequest until the friend list callback has built the
    /// list.
    /// </summary>
    private bool bPrepEnd;
    private GameObject ui;

    private List<FriendInfo> friendInfoList;

    /// <summary>
    /// Static so the value survives leaving for FriendDeck and coming back; InitList keeps it only
    /// when the previous scene was FriendDeck and otherwise resets it to 0.
    /// </summary>
    public static int preScrollIndex=0;

    /// <summary>
    /// Found from the first row loaded and then shared by every row for out-of-area handling.
    /// </summary>
    private UIPanel myPanel;

    /// <summary>
    /// True while a profile search is in flight; row taps are ignored until the success or failure
    /// callback clears it.
    /// </summary>
    private bool bSendSearch;

    public bool calcScroll = true;

    public override void Start(){base.Start();
    }
    public override void Update(){base.Update();
    }

    protected override void InitScene()
    {
        ui = Torravan.SingletonMono<SceneManager>.instance.GetNowSceneUI();
        Header.MenuHeader.ShowInGameObject(ui,false);

        //フッターメニュー
        WidgetCommonFooter.Options orderOption = new WidgetCommonFooter.Options();
        orderOption.backButtonPressed = OnBackButtonPressed;

        // Only Menu mode gets the search-by-ID next button; other modes create the footer without
        // a next handler or label.
        if(Torravan.SingletonMono<FriendProxy>.instance.friendListMode==FriendProxy.FriendListMode.Menu)
        {
            orderOption.nextButtonPressed = OnNextButtonPressed;
            orderOption.nextButtonLabel=Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("FriendFooter.SearchID");
        }

        WidgetCommonFooter.Create(ui,orderOption);

        //共通ヘッダ
        WidgetCommonTitleBar.Create(ui,"Icons_Friend",Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Friend.ListHeader"));

        //背景
        Torravan.SingletonMono<Menu.MenuBG>.instance.ShowBackground("Init/SingleFiles/BG/BG_Common03.png",false);

        PrepRequest();

        // Friendly match type is set here; CallbackSearch sets it again before moving to
        // MatchSetting.
        Torravan.SingletonMono<MatchProxy>.instance.matchType=MatchProxy.MatchTypes.Friendly;
    }

    private void PrepRequest()
    {
        bPrepEnd = false;

        //通信中表示開始
        SingletonMono<CommMarkPanel>.instance.SetDisp(true);
        // The completion callback is registered before the send so the reply is routed to
        // CallbackGetFriendList.
        SingletonMono<FriendProxy>.instance.SetCompleteCallback(CallbackGetFriendList);
        SingletonMono<FriendProxy>.instance.SendGetFriendsList();
    }

    private void EndPrepEnd()
    {
        Torravan.SingletonMono<CommMarkPanel>.instance.SetDisp(false);

        //ステップを更新へ
        step = Step.Update;
        bPrepEnd = true;
    }

    /// <summary>
    /// The list is built before init is released, so row data exists by the time IsFinishInitScene
    /// returns true.
    /// </summary>
    private void CallbackGetFriendList(HttpCommand command, BaseDto result)
    {
        //リストを作る
        InitList();
        EndPrepEnd();
    }

    /// <summary>
    /// Holds scene init until EndPrepEnd has set bPrepEnd.
    /// </summary>
    protected override bool IsFinishInitScene()
    {
        if (this.bPrepEnd)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// シーンの更新
    /// </summary>
    protected override bool UpdateScene()
    {
        switch (this.step)
        {
            case Step.Init:
                {
                break;
                }
            case Step.Update:
                {
                break;
                }
            case Step.End:
                {
                break;
                }
        }
        // The scene ends once any handler has set isFinish; the step cases do no work.
        return this.isFinish;
    }

    /// <summary>
    /// シーンの終了
    /// </summary>
    protected override void FinishScene()
    {
        // nextSceneName was chosen by whichever handler set isFinish.
        Torravan.SingletonMono<SceneManager>.instance.ChangeScene(this.nextSceneName, true);
    }

    private void InitList()
    {
        // Reset before counting; only FRIEND entries increase it, pending requests do not.
        Torravan.SingletonMono<FriendProxy>.instance.nowFriendNum = 0;
        UILabel numlabel=null;

        Transform num= ui.transform.FindChild("Number");
        numlabel= num.gameObject.GetComponent<UILabel>();
        // Shows 0 over the limit first, so the label is set even when the method returns early
        // below.
        numlabel.text = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Friend.FriendNum",new string[]{"0",Torravan.SingletonMono<FriendProxy>.instance.friendLimit.ToString()});

        Transform list= ui.transform.FindChild("List");

        // A null reply, null list or empty list shows the None placeholder and creates no scroll
        // view.
        if (Torravan.SingletonMono<FriendProxy>.instance.getFriendsListOutDto == null ||
            Torravan.SingletonMono<FriendProxy>.instance.getFriendsListOutDto.friends == null ||
            Torravan.SingletonMono<FriendProxy>.instance.getFriendsListOutDto.friends.Count <= 0)    //フレンドがいない
        {
            GameObject none= list.FindChild("None").gameObject;
            none.SetActive(true);

            return;
        }
        
        friendInfoList = new List<FriendInfo>();

        int num2 = (int)Torravan.SingletonMono<FriendProxy>.instance.getFriendsListOutDto.friends.Count;

        // Requests are added first so they sit at the top of the list, and they are listed only in
        // Menu mode.
        if(Torravan.SingletonMono<FriendProxy>.instance.friendListMode==FriendProxy.FriendListMode.Menu)
        {
            for (int i = 0; i < num2; i++)			//申請相手
            {
                if (Torravan.SingletonMono<FriendProxy>.instance.getFriendsListOutDto.friends[i].status == FriendStatus.REQUESTED)
                {
                    FriendInfo friendInfo=new FriendInfo();
                    friendInfo.simpleFriend=Torravan.SingletonMono<FriendProxy>.instance.getFriendsListOutDto.friends[i];
                    friendInfo.lastLoginMessage = GetLastLoginMessage(friendInfo.simpleFriend.lastLogin);
                    // Entries whose login is four or more months old are dropped in both passes.
                    if (friendInfo.lastLoginMessage == "over")
                        continue;
                    friendInfoList.Add(friendInfo);
                }
            }
        }

        for (int i = 0; i < num2; i++)							//フレンド
        {
            if (Torravan.SingletonMono<FriendProxy>.instance.getFriendsListOutDto.friends[i].status == FriendStatus.FRIEND)
            {
                FriendInfo friendInfo=new FriendInfo();
                friendInfo.simpleFriend=Torravan.SingletonMono<FriendProxy>.instance.getFriendsListOutDto.friends[i];
                friendInfo.lastLoginMessage = GetLastLoginMessage(friendInfo.simpleFriend.lastLogin);
                if (friendInfo.lastLoginMessage == "over")
                    continue;
                Torravan.SingletonMono<FriendProxy>.instance.nowFriendNum++;
                friendInfoList.Add(friendInfo);
            }
        }

        // Every entry may have been filtered out, which shows the same placeholder.
        if (friendInfoList.Count <= 0)			//いない
        {
            GameObject none= list.FindChild("None").gameObject;
            none.SetActive(true);

            return;
        }

        numlabel.text = Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Friend.FriendNum",new string[]{Torravan.SingletonMono<FriendProxy>.instance.nowFriendNum.ToString(),Torravan.SingletonMono<FriendProxy>.instance.friendLimit.ToString()});

        GameObject parentObj= list.FindChild("Panel").gameObject;//Parent生成位置


        // Scroll position is kept only when returning from FriendDeck, and reset to 0 if out of
        // range; for example, index 7 with 5 entries becomes 0.
        if(Torravan.SingletonMono<SceneManager>.instance.GetPrevSceneName() != (SceneManager.SceneName.FriendDeck))
            preScrollIndex=0;
        else
        {
            if(preScrollIndex>=friendInfoList.Count)		//これでリストが変な人戻り対策
                preScrollIndex=0;

            if(preScrollIndex<0)		//これでリストが変な人戻り対策
                preScrollIndex=0;

        }

        
        //リストパネル表示
        WidgetCommonScrollView.Options options= new WidgetCommonScrollView.Options();
        options.WidgetPrefabPath = "Prefabs/SceneUI/SceneFriend/WidgetFriend.prefab";
        options.OnLoadItem = OnLoadItem;
        options.NumItems = this.friendInfoList.Count;
        options.inStartIndex=preScrollIndex;
        WidgetCommonScrollView.Create(parentObj.GetComponent<WidgetCommonScrollViewHelper>(), options);
    }

    //フレンド全アイテム描画
    private void OnLoadItem(GameObject go, int itemNumber)
    {
        Debug.Log("FRIEND : OnLoadItem: itemNumber="+itemNumber+" name="+go.name);

        if(myPanel == null)
            myPanel=NGUITools.FindInParents<UIPanel>(go);

        UISprite panel= go.transform.FindChild("Panel").GetComponent<UISprite>();

        SimpleFriend dto= friendInfoList[itemNumber].simpleFriend;

        bool isRequest = dto.status == FriendStatus.REQUESTED;

        WidgetFriend widgetFriend= go.GetComponent<WidgetFriend>();

        WidgetFriend.Options options;
        options = new WidgetFriend.Options();
        
        options.isRequest = isRequest;
        options.name = dto.name;
        options.level = dto.level;
        options.lastLoginDate = friendInfoList[itemNumber].lastLoginMessage;
        options.panel=myPanel;
        // Row size is taken from the Panel sprite's width and height.
        options.size=new Vector3(panel.width,panel.height,0);
        options.clickCallbackFunc=OnButtonClick;
        // The row GameObject is passed back to OnButtonClick, which reads its InfiniteItemBehavior
        // to find the data index.
        options.clickCallbackParam=go;

        options.players = dto.players;
        options.divisionId = dto.divisionId;

        // Menu mode enables every row; other modes gate rows on the friendly match reset time.
        if(Torravan.SingletonMono<FriendProxy>.instance.friendListMode==FriendProxy.FriendListMode.Menu)
        {
            options.enabled=true;
        }
        else
        {
            // A friend is selectable when friendlyMatchReset is 0 or already passed; otherwise the
            // row is disabled and gets the reset time for its countdown.
            if(dto.friendlyMatchReset==0 || dto.friendlyMatchReset <= HttpSendRequest.GetCurrentTime())
            {
                options.enabled=true;
            }
            else
            {
                options.matchResetTime=dto.friendlyMatchReset;
                options.enabled=false;
            }

            // Match history text is shown only when the latest activity is a friendly match and
            // its activity data is present.
            if(dto.activity!=null && dto.activity.type==ActivityType.FRIENDLY_MATCH && dto.friendlyMatchActivity!=null)
            {
                options.matchHistory=dto.friendlyMatchActivity.mes;
            }
        }

        widgetFriend.Setup(options);
    }

    /// <summary>
    /// Returns "over" at four or more calendar months since login, else the coarsest unit reached:
    /// months 3 to 1, then weeks, days, hours, minutes. For example, a login 10 days ago passes no
    /// month threshold, and 10 / 7 gives "1 week"; a login 5 hours ago has 0 days and gives "5
    /// hours".
    /// </summary>
    static public string GetLastLoginMessage(long lastLogin)
    {
        DateTime curDateTime = HttpSendRequest.GetCurrentDateTime();
        DateTime loginDateTime = HttpSendRequest.ConvertLongToDateTime(lastLogin);

        // AddMonths works on calendar months, so the cut-off depends on month lengths rather than
        // a fixed day count.
        DateTime threshold=loginDateTime.AddMonths(4);

        if(threshold<=curDateTime)
            return "over";

        // Counting down from 3 reports the largest month count already passed.
        for(int i=3; i>0; i--)
        {
            threshold = loginDateTime.AddMonths(i);

            if(threshold<=curDateTime)
            {
                return Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Friend.LoginPastMonth", new string[] {i.ToString()});
            }
        }
        TimeSpan dt=curDateTime-loginDateTime;

        int weeks=dt.Days/7;
        if(weeks>0)
        {
            return Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Friend.LoginPastWeek", new string[] {weeks.ToString()});
        }

        if(dt.Days>0)
        {
            return Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Friend.LoginPastDay", new string[] {dt.Days.ToString()});
        }

        if(dt.Hours>0)
        {
            return Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Friend.LoginPastHour", new string[] {dt.Hours.ToString()});
        }

        // Under one hour falls through to minutes, which can be 0.
        return Torravan.SingletonMono<LocalizationProxy>.instance.GetKey("Friend.LoginPastMin", new string[] {dt.Minutes.ToString()});
    }

    
    void OutOfButtonFunc(NGUIOutOfScrollArea.Stat stat, GameObject go, object param)
    {
        go.transform.localScale=Vector3.one;
    }

    //フレンド個別ボタンCallBack
    private void OnButtonClick(object param)
    {
        if(bSendSearch)			//2重送信防止
            return;

        // No new search once the scene is already ending.
        if (isFinish) return;

        bSendSearch=true;

        GameObject obj = (GameObject) param;
        
        InfiniteItemBehavior behavior=obj.GetComponent<InfiniteItemBehavior>();
        Debug.Log("OnButtonClick!:"+obj.name+" itemNumber="+behavior.itemNumber+" itemDataIndex="+behavior.itemDataIndex);
        // Stored so that returning from FriendDeck reopens the list at this row.
        preScrollIndex=behavior.itemDataIndex;
        
        SingletonMono<CommMarkPanel>.instance.SetDisp(true);

        SingletonMono<FriendProxy>.instance.SetCompleteCallback(CallbackSearch);
        SingletonMono<FriendProxy>.instance.SetFailedCallback(FailedCallbackSearch);
        // Callbacks are set just before the send, replacing the list-load callback, so this reply
        // goes to CallbackSearch.
        SingletonMono<FriendProxy>.instance.SendSearch(friendInfoList[behavior.itemDataIndex].simpleFriend.clientId);			//ここでデッキが送られてくる

        // Pending requests open the deck view for approval, friends open it for removal.
        bool isRequest= friendInfoList[behavior.itemDataIndex].simpleFriend.status == FriendStatus.REQUESTED;

        if(isRequest)
            Torravan.SingletonMono<FriendProxy>.instance.friendDeckMode=FriendProxy.FriendDeckMode.Approve;
        else
            Torravan.SingletonMono<FriendProxy>.instance.friendDeckMode=FriendProxy.FriendDeckMode.Remove;
    }

    /// <summary>
    /// Failure clears the busy flag and indicator so a row can be tapped again.
    /// </summary>
    private void FailedCallbackSearch(System.Object param)
    {
        bSendSearch = false;
        SingletonMono<CommMarkPanel>.instance.SetDisp(false);
    }

    private void CallbackSearch(HttpCommand command,BaseDto result)
    {
        // Reads the profile that the search reply stored in getPublicProfileOutDto.
        Torravan.SingletonMono<FriendProxy>.instance.selectedName = Torravan.SingletonMono<FriendProxy>.instance.getPublicProfileOutDto.user.name;							//選択された相手
        
        Torravan.SingletonMono<FriendProxy>.instance.selectedId = Torravan.SingletonMono<FriendProxy>.instance.getPublicProfileOutDto.user.clientId;			//相手のクライアントID　				
        
        Torravan.SingletonMono<FriendProxy>.instance.selectedPlayers = Torravan.SingletonMono<FriendProxy>.instance.getPublicProfileOutDto.user.players;			//選択されたプレイヤー　
        
        Torravan.SingletonMono<FriendProxy>.instance.selectedDivisionId = Torravan.SingletonMono<FriendProxy>.instance.getPublicProfileOutDto.user.divisionId;			//選択されたDivisionId　
        
        isFinish = true;
        bSendSearch=false;
        SingletonMono<CommMarkPanel>.instance.SetDisp(false);
        
        // Menu mode opens the friend's deck; other modes go to match setting as a friendly match.
        if(Torravan.SingletonMono<FriendProxy>.instance.friendListMode==FriendProxy.FriendListMode.Menu)
        {
            nextSceneName = SceneManager.SceneName.FriendDeck;
        }
        else
        {
            Torravan.SingletonMono<MatchProxy>.instance.matchType=MatchProxy.MatchTypes.Friendly;
            nextSceneName = SceneManager.SceneName.MatchSetting;
        }
    }

    //友達検索ボタン
    private void OnNextButtonPressed(object param)
    {
        if (isFinish) return;
        isFinish = true;
        nextSceneName = SceneManager.SceneName.FriendSearch;
    }

    //戻るボタン
    private void OnBackButtonPressed(object param)
    {
        if (isFinish) return;
        
        // Leaving backward forgets the scroll position.
        preScrollIndex=0;
        
        isFinish = true;

        // Match mode returns to the event list; Menu mode returns to the scene reported by
        // PeekLastScene.
        if(Torravan.SingletonMono<FriendProxy>.instance.friendListMode==FriendProxy.FriendListMode.Match)
        {
            nextSceneName = SceneManager.SceneName.EventList;
        }
        else
        {
            nextSceneName = Torravan.SingletonMono<SceneManager>.instance.PeekLastScene();
        }
    }


    /// <summary>
    /// Pairs a friend entry with its login message, computed once in InitList so OnLoadItem can
    /// reuse it.
    /// </summary>
    class FriendInfo
    {
        public SimpleFriend simpleFriend;
        public string lastLoginMessage;
    }
}
