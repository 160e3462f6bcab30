/*
 * Caches the home-screen response from the server and answers lookups on it for other screens.
 * GetHomeData sends the request, and OnHttpSuccess routes the reply through the LoginOutDto
 * setter. That setter also feeds EventProxy and rebuilds two private lookup lists, league
 * divisions and all divisions, which the league and division getters then search by index. The
 * gacha, event-count and next-step getters read the cached response directly, and the Copy methods
 * merge newer counts or steps from later replies into it. Getters that touch loginOutDto without a
 * null check need a completed home-data reply first.
 */
using FOX3api;
using System;
using System.Collections.Generic;
using Torravan;

using UnityEngine;

public class HomeProxy : BaseProxy<HomeProxy>
{
	/// <summary>
	/// Holds the last response that carried campaign items; a later response without them leaves
	/// this unchanged, so the bonus list survives a plain home-data refresh.
	/// </summary>
	LoginOutDto        loginBonusOutDto;
	/// <summary>
	/// Copies of the league entries from the last response that had them, kept in server order; the
	/// league getters treat the list index as rank order.
	/// </summary>
	List<LeagueDivision> leagueDivisionList;
	/// <summary>
	/// Copies of all divisions, sorted by descending order value in KeepAllDivisions, so index + 1
	/// is the entry with the next lower order value.
	/// </summary>
	List<Division> allDivisionsList   ;
	LoginOutDto loginOutDto;

	public bool bInformationWebView;

	public LoginOutDto LoginBonusOutDto
	{
		get { return loginBonusOutDto; }
		set { loginBonusOutDto = value; }
	}

	public LoginOutDto LoginOutDto
	{
		get { return loginOutDto; }
		set
		{
			loginOutDto = value;
			if( loginOutDto.campaignItems != null )
				LoginBonusOutDto = loginOutDto;
			//events情報を更新
			EventProxy eventProxy = SingletonMono<EventProxy>.instance;
			eventProxy.SetEventsDataFromHomeData(value);
			// Each cached list is rebuilt only when the response carries it; when a field is null
			// the previous list stays in use.
			if (loginOutDto.leagueDivisions != null)
			{
				KeepLeagueDivisions(loginOutDto.leagueDivisions);
			}
			if (loginOutDto.currentQuestStatus != null && loginOutDto.currentQuestStatus.allDivisions != null)
			{
				KeepAllDivisions(loginOutDto.currentQuestStatus.allDivisions);
			}
		}
	}

	public static HomeProxy Create( GameObject go )
	{
		var home = go.AddComponent<HomeProxy>();
        home.InitProxy();
        return home;
	}

	protected override void InitProxy()
	{
		var options = new HttpSendRequest.Options(0);
		httpSendRequest = HttpSendRequest.Create(getHttpGameObject(), OnHttpSuccess, OnHttpFailed, options);
		
		bInformationWebView = false;
	}	

	protected override void DestroyProxy()
	{
	}

	protected override void ResetProxy()
	{
	}	

	//ホーム画面に必要な情報を取得
	public void GetHomeData()
	{
		BaseInputDto dto = new BaseInputDto();
		EventProxy eventProxy = SingletonMono<EventProxy>.instance;
		dto.eventsMd5 = eventProxy.GetMd5();	//イベント情報が前回と同じならサーバー側でもらえるデータ数を減らす
		// The reply arrives in OnHttpSuccess or OnHttpFailed through the callbacks wired in
		// InitProxy.
		httpSendRequest.Send<LoginOutDto>(HttpCommand.get_home_data, dto, null);
	}

	void OnHttpSuccess( BaseDto param )
	{
		// This local shadows the field; the next line assigns through the property so that the
		// setter's caching runs.
		LoginOutDto loginOutDto = (LoginOutDto)param;

		LoginOutDto = loginOutDto;
		// Sorts the kept bonus items ascending by campaignId in place, e.g. ids 5, 2, 9 become 2,
		// 5, 9; this runs on every success, even when LoginBonusOutDto still holds an older
		// response.
		if( LoginBonusOutDto != null && LoginBonusOutDto.campaignItems != null )
		{
			// 獲得した階段項目が乱れないように
			LoginBonusOutDto.campaignItems.Sort( (FOX3api.CampaignItems x, FOX3api.CampaignItems y) =>
			{
				return( x.campaignId - y.campaignId );
			} );
		}
		// NaviProxy only receives the data, and the callback only fires, when a caller registered
		// requestCompleted; clearing it after the call makes it one-shot, so each request needs a
		// fresh registration.
		if( requestCompleted != null )
		{
			DebugUtils.Log( "HomeProxy:OnHttpSuccess" );

			//データをゲーム情報に更新
			if (loginOutDto != null)
			{
				SingletonMono<NaviProxy>.instance.SetHomeData(loginOutDto);
			}

			requestCompleted(httpSendRequest.lastCommand, param);
			requestCompleted = null;
		}
	}

	/// <summary>
	/// Failures are only logged; requestCompleted is left in place, so it would fire on a
	/// later successful request.
	/// </summary>
	void OnHttpFailed( BaseDto param )
	{
		DebugUtils.LogError( "HomeProxy:OnHttpFailed" );
	}

	//受信依頼件数取得
	public int GetReceiveRequestNum()
	{
		// The count is as of the last home-data reply and is not refreshed here.
		return LoginOutDto.friendRequestCount;
	}

	//ガチャ関係
    /// <summary>
    /// ガチャ込数とガチャリセット時間を取得（ガチャids 複数イベント向け）
    /// </summary>
    /// <param name="eventId"></param>
    /// <returns></returns>
    public CountAndResetTime GetGachaCountAndResetTime(int eventId)
    {
		return GetCountAndResetTime(ConfigEventType.GachaTicket, eventId);
    }

	//イベントの回数とリセット時間を取得
	public CountAndResetTime GetCountAndResetTime(ConfigEventType eventType, int eventId)
	{
        // Walks eventType and then eventId through the nested status map; a missing level at any
        // step gives null rather than an exception, so callers must handle null.
        if (loginOutDto == null)
        {
            return null;
        }
        if (loginOutDto.eventsCountStatus == null)
        {
            return null;
        }
        if (loginOutDto.eventsCountStatus.status == null)
        {
            return null;
        }
        if (loginOutDto.eventsCountStatus.status.ContainsKey(eventType))
        {
            Dictionary<int, CountAndResetTime> eventInfo = loginOutDto.eventsCountStatus.status[eventType];
            if (eventInfo != null)
            {
                if (eventInfo.ContainsKey(eventId))
                {
                    return eventInfo[eventId];
                }
            }
        }
        return null;
	}
	

	//「ガチャ」ガチャ込数をコピーするためのメソッド
    public void CopyGachaEventCountStatus(CountStatus src)
    {
        // The cached response's count status is the destination.
        CopyGachaEventCountStatus(loginOutDto.eventsCountStatus, src);
    }

	public void CopyGachaEventCountStatus(CountStatus dst, CountStatus src)
	{
        if (dst == null || src == null)
        {
            return;
        }
        Dictionary<int, CountAndResetTime> srcSt = null;
        Dictionary<int, CountAndResetTime> dstSt = null;
		
		if( src.status.ContainsKey(ConfigEventType.GachaTicket) )
        	srcSt = src.status[ConfigEventType.GachaTicket];
		
		if( dst.status.ContainsKey(ConfigEventType.GachaTicket) )
        	dstSt= dst.status[ConfigEventType.GachaTicket];
        
		if (dstSt == null || srcSt == null)
        {
            return;
        }
		// Only keys already in dst are overwritten, so dst never gains ids; e.g. dst ids {1, 2}
		// and src ids {2, 3} replace entry 2, keep 1 and drop 3.
		foreach (KeyValuePair<int, CountAndResetTime> srcEntry in srcSt)
        {
			if (dstSt.ContainsKey(srcEntry.Key))
			{
				dstSt[srcEntry.Key] = srcEntry.Value;
			}
        }
	}

    /// <summary>
    /// 回数が増えたイベントやガチャチケットのカウントをコピーする
    /// </summary>
    /// <param name="src"></param>
	public void CopyEventCountStatus(CountStatus src)
	{
        if (src == null)
        {
            return;
        }
        // Unlike the gacha variant, this replaces the whole count status, so entries missing from
        // src are gone afterwards.
        loginOutDto.eventsCountStatus = src;
	}

	//「ガチャ」nextStepをコピーするためのメソッド
    public void CopyGachaNextStep(Dictionary<int, Dictionary<int, int>> src)
    {
        CopyGachaNextStep(loginOutDto.nextStep, src);
    }

	//「ガチャ」nextStepをコピーするためのメソッド
	public void CopyGachaNextStep(Dictionary<int, Dictionary<int, int>> dst, Dictionary<int, Dictionary<int, int>> src )
    {
        if (dst == null || src == null)
        {
            return;
        }

		// Merges at two levels: an outer key absent from dst, a null inner dst map or an inner key
		// absent from dst is skipped. For example, dst {7: {1: 0}} with src {7: {1: 2, 4: 1}, 8:
		// {...}} becomes {7: {1: 2}}.
		foreach( KeyValuePair<int, Dictionary<int, int>> srcEntry in src )
		{
			// 存在しないeventId で帰ってくるケース
			if( false == ( dst.ContainsKey( srcEntry.Key ) ) )
			{
				continue;
			}

			// (値)EventTypeが不明な値で帰ってくるケース
			Dictionary<int, int> dstEntrys = dst[ srcEntry.Key ];
			if( dstEntrys != null )
			{
				foreach( KeyValuePair<int, int> srcEntry2 in srcEntry.Value )
				{
					if( dstEntrys.ContainsKey( srcEntry2.Key ) )
					{
						dstEntrys[ srcEntry2.Key ] = srcEntry2.Value;
					}
				}
			}
		}
    }

	/// <summary>
	/// 回数が増えたイベント　ガチャの場合の演出などに使う
	/// </summary>
	/// <param name="groupId"></param>
	/// <param name="eventId"></param>
	/// <returns></returns>
	public int GetGachaNextStep(int groupId,int eventId)
	{
        // Returns -1 whenever the response, the map, the group or the event is missing, so -1 also
        // means no step is known.
        if (loginOutDto == null)
        {
            return -1;
        }
        if (loginOutDto.nextStep == null)
        {
            return -1;
        }
        if (loginOutDto.nextStep.ContainsKey(groupId))
        {
            Dictionary<int, int> dic = loginOutDto.nextStep[groupId];
            if (dic != null)
            {
                if (dic.ContainsKey(eventId))
                {
                    int value = dic[eventId];
                    DebugUtils.Log("NextStep:step=" + value + " groupId=" + groupId + " eventId=" + eventId);
                    return value;
                }
            }
        }
        return -1;
	}

    /// <summary>
    /// 自チームに関するニュースを取得
    /// </summary>
    /// <returns>The player notices.</returns>
	public List<ScreenTopNotice> GetPlayerNotices( int count )
	{
		DebugUtils.Assert( loginOutDto != null, "get_home_data must be called before getting player notices");

		// Filters the notice list in its stored order, keeping notices whose playerInvId
		// PlayerProxy reports as local.
		List<ScreenTopNotice> src = loginOutDto.playerTopNoticeList.screenTopNotices;
		List<ScreenTopNotice> dst = new List<ScreenTopNotice> ();

		//新しいもの　indexの新しいものから順に帰ってくるようだ
		var e = src.GetEnumerator ();
		int inNum = 0;
		while (e.MoveNext ())
		{
			ScreenTopNotice d = (ScreenTopNotice)e.Current;
			if (SingletonMono<PlayerProxy>.instance.IsLocalPlayer(d.playerInvId))
			{
				dst.Add(d);
				inNum++;
			}

			// With a positive count the result holds at most count notices; the check runs after
			// every element, matched or not.
			if (inNum == count)
				break;
		}

		return dst;
	}

	public void ClearMatchTypeInProgress()
	{
	}

	public MatchType GetMatchTypeInProgress()
	{
		// This and the accessors below read the cached response with no null check, so a home-data
		// reply must have arrived first.
		return loginOutDto.matchTypeInProgress;
	}

	/// <summary>
	/// 回数限定ガチャの回数確認やリセット時間を取得
	/// </summary>
	/// <returns></returns>
	public RetryGacha GetRetryGacha()
	{
		return loginOutDto.retryGacha;
	}

	//演出の取得
	public List<GachaAnimationEffect> GetAnimationEffects()
	{
		return loginOutDto.animationEffects;
	}

	/// <summary>
	/// 進行中かのチェックを行うイベントIDの取得
	/// </summary>
	/// <returns></returns>
    public int GetEventIdInProgress()
    {
        return loginOutDto.eventIdInProgress;
    }

    //リーグ情報をコピーする
    void KeepLeagueDivisions(List<LeagueDivision> srcList)
    {
        if (srcList == null)
        {
            return;
        }
        // A fresh list replaces the previous one, copying only id, name and numberOfDivisions from
        // each entry.
        leagueDivisionList = new List<LeagueDivision>();
        for (int i = 0; i < srcList.Count; i++)
        {
            LeagueDivision info = new LeagueDivision();
            info.id = srcList[i].id;
            info.name = srcList[i].name;
            info.numberOfDivisions = srcList[i].numberOfDivisions;
            //コピー完了
            leagueDivisionList.Add(info);
        }
    }

    //リーグ情報を取得する
    public LeagueDivision GetLeagueDivision(int leagueId)
    {
        if (leagueDivisionList == null)
        {
            return null;
        }
        for (int i = 0; i < leagueDivisionList.Count; i++)
        {
            if (leagueDivisionList[i].id == leagueId)
            {
                return leagueDivisionList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns 0 both for a missing list or unknown id and for the first entry, so callers cannot
    /// tell a miss from index 0.
    /// </summary>
    public int GetIndexFromLeagueId(int leagueId)
    {
        if (leagueDivisionList == null)
        {
            return 0;
        }
        for (int i = 0; i < leagueDivisionList.Count; i++)
        {
            if (leagueDivisionList[i].id == leagueId)
            {
                return i;
            }
        }
        return 0;
    }

    //上のリーグのIDを取得
    public int GetNextLeagueId(int leagueId)
    {
        // Returns the id at the following index in server order, e.g. ids [10, 20, 30] give 20 →
        // 30 and 30 → -1; an unknown id also gives -1.
        if (leagueDivisionList == null)
        {
            return -1;
        }
        for (int i = 0; i < leagueDivisionList.Count; i++)
        {
            if (leagueDivisionList[i].id == leagueId)
            {
                int nextIndex = i + 1;
                if (nextIndex >= leagueDivisionList.Count)
                {
                    return -1;
                }
                int newId = (int)leagueDivisionList[nextIndex].id;
                return newId;
            }
        }
        return -1;
    }

    /// <summary>
    /// Gives a descending sort by order, e.g. orders 1, 3, 2 sort to 3, 2, 1.
    /// </summary>
    int DivisionInfoCompareByID(Division a, Division b)
    {
        return b.order - a.order;
    }

    //ディビジョン情報を取得
    public void KeepAllDivisions(List<Division> allDivisions)
    {
        if (allDivisions == null)
        {
            return;
        }
        allDivisionsList = new List<Division>();
        // List.Sort reorders the caller's list in place, so the response's own allDivisions ends
        // up sorted too; the cached copies keep only id, leagueDivisionid, name and order.
        allDivisions.Sort(DivisionInfoCompareByID);
        for (int i = 0; i < allDivisions.Count; i++)
        {
            Division info = new Division();
            info.id = allDivisions[i].id;
            info.leagueDivisionid = allDivisions[i].leagueDivisionid;
            info.name = allDivisions[i].name;
            info.order = allDivisions[i].order;
            //コピー完了
            allDivisionsList.Add(info);
        }
    }

    //ディビジョン情報を1つ取得
    public Division GetDivisionInfo(int divisionId)
    {
        if (allDivisionsList == null)
        {
            return null;
        }
        for (int i = 0; i < allDivisionsList.Count; i++)
        {
            if (allDivisionsList[i].id == divisionId)
            {
                return allDivisionsList[i];
            }
        }
        return null;
    }

    //リーグからディビジョンIDを取得
    public int GetDivisionIdOnLeagueTop(int leagueId)
    {
        // Because the list is sorted by descending order, the first match is the division with the
        // highest order value in that league; 0 when none matches.
        if (allDivisionsList == null)
        {
            return 0;
        }
        for (int i = 0; i < allDivisionsList.Count; i++)
        {
            if (allDivisionsList[i].leagueDivisionid == leagueId)
            {
                return allDivisionsList[i].id;
            }
        }
        return 0;
    }

    //配列の添字の取得
    public int GetDivisionInfoIndex(int id)
    {
        // Returns -1 when the id is absent, unlike GetIndexFromLeagueId which returns 0.
        if (allDivisionsList == null)
        {
            return -1;
        }
        for (int i = 0; i < allDivisionsList.Count; i++)
        {
            if (allDivisionsList[i].id == id)
            {
                return i;
            }
        }
        return -1;
    }

    //上のディビジョンをもう1つ取得
    public int GetNextDivisionId(int currentDivisionId)
    {
        if (allDivisionsList == null)
        {
            return -1;
        }
        int newId = -1;
        // The loop does not stop at a match, so with duplicate ids the last match decides. The
        // next index holds a lower order value, e.g. with orders [3, 2, 1] the division at order 2
        // gives the one at order 1, and the last entry gives -1.
        for (int i = 0; i < allDivisionsList.Count; i++)
        {
            if (allDivisionsList[i].id == currentDivisionId)
            {
                int nextIndex = i + 1;
                if (nextIndex >= allDivisionsList.Count)
                {
                    newId = -1;
                }
                else
                {
                    newId = allDivisionsList[nextIndex].id;
                }
            }
        }
        return newId;
    }

    //DivisionIdからDivision情報を検索
    public Division SearchDivisionFromAllDivisions(int divisionId)
    {
        // Same linear search as GetDivisionInfo.
        if (allDivisionsList == null)
        {
            return null;
        }
        for (int i = 0; i < allDivisionsList.Count; i++)
        {
            if (allDivisionsList[i].id == divisionId)
            {
                return allDivisionsList[i];
            }
        }
        return null;
    }

    //DivisionIdからLeagueIdを取得
    public int SearchLeagueIdFromAllDivisions(int divisionId)
    {
        // Falls back to league id 1 when the list is missing or the division is unknown.
        if (allDivisionsList == null)
        {
            return 1;
        }
        Division info = SearchDivisionFromAllDivisions(divisionId);
        if (info != null)
        {
            return info.leagueDivisionid;
        }
        return 1;
    }
}
