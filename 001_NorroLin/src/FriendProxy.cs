/*
 * Sends friend requests: the friend list, request, approve, reject and remove operations, profile
 * search and random candidates. Each kind of reply is cached in its own public field, beside the
 * selection state that screens share through this proxy. Replies land in OnHttpSuccess, which
 * picks the field by the reply's exact runtime type, then calls the registered completion callback
 * once and clears it, so a caller registers a callback before each request. Failures are passed as
 * HttpResponseError to requestFailed when one is set. Unlike the evolution and gacha proxies, this
 * one keeps the spinner visible during requests.
 */
using UnityEngine;

using FOX3api;

using Torravan;

public class FriendProxy : BaseProxy<FriendProxy>
{
    // フレンド申請画面での操作モードの定義
    public enum FriendDeckMode
    {
        /// <summary>
        /// Approve is pinned to 0 and the others follow as 1 and 2.
        /// </summary>
        Approve = 0,
        Request,
        Remove
    }

    // フレンド選択画面（小）の動作モードの定義
    public enum FriendListMode
    {
        Menu,
        Match
    }

    public string keepSearchId = string.Empty;

    // クリックされた対象のプロパティ
    public string selectedName;
    public string selectedId;
    public int selectedDivisionId;
    /// <summary>
    /// Must be set before GetSelectedFriendConfigKadaiManager, which reads its kadaiManager.
    /// </summary>
    public Players selectedPlayers;

    // 現在のフレンド往復申請件数
    public int nowFriendNum;

    // フレンド選択の表示モード
    public FriendProxy.FriendListMode friendListMode = FriendListMode.Menu;

    // フレンド申請画面での操作モード
    public FriendDeckMode friendDeckMode = FriendDeckMode.Request;

    // レスポンス
    public GetFriendsListOutDto getFriendsListOutDto;
    public FriendOpOutDto friendOpOutDto;
    public GetPublicProfileOutDto getPublicProfileOutDto;
    public MultiPublicUserOutDto multiPublicUserOutDto;

    /// <summary>
    /// Read from master data on each access, not cached.
    /// </summary>
    public int friendLimit
    {
        get
        {
            ServerMasterDatabase configuration = ServerMasterData.GetDatabase();
            return configuration.ConfigGame.configFriends.maxNumberOfFriends;
        }
    }

    public static FriendProxy Create(GameObject go)
    {
        FriendProxy p = go.AddComponent<FriendProxy>();

        p.InitProxy();

        return p;
    }

    protected override void InitProxy()
    {
        // 通信中はスピナを非表示にしない
        HttpSendRequest.Options opt = new HttpSendRequest.Options(0);
        this.httpSendRequest = HttpSendRequest.Create(getHttpGameObject(),
            new HttpSendRequest.SuccessCallback(OnHttpSuccess),
            new HttpSendRequest.FailedCallback(OnHttpFailed), opt);
    }

    protected override void DestroyProxy()
    {
        // no operation yet
    }

    protected override void ResetProxy()
    {
    }

    private void OnHttpSuccess(BaseDto param)
    {
        // GetType equality matches only the exact class, so a subclass of these reply types is not
        // cached; the branches are independent and at most one can match.
        if(param.GetType() == typeof(FriendOpOutDto)) {
            this.friendOpOutDto = (FriendOpOutDto)param;
        }

        if (param.GetType() == typeof(GetFriendsListOutDto))
        {
            this.getFriendsListOutDto = (GetFriendsListOutDto)param;
        }

        if (param.GetType() == typeof(GetPublicProfileOutDto))
        {
            this.getPublicProfileOutDto = (GetPublicProfileOutDto)param;
        }

        if (param.GetType() == typeof(MultiPublicUserOutDto))
        {
            this.multiPublicUserOutDto = (MultiPublicUserOutDto)param;
        }

        if(this.requestCompleted != null) {
            DebugUtils.Log("FriendProxy:OnHttpSuccess");
            this.requestCompleted(this.httpSendRequest.lastCommand, param);
            // Cleared after one use, so a later reply is not forwarded unless a new callback has
            // been registered.
            this.requestCompleted = null;
        }

        return;
    }

    // callback when connection is failed
    private void OnHttpFailed(object param)
    {
        DebugUtils.LogError("FriendProxy:OnHttpFailed");

        // The cast throws InvalidCastException if the failure value is not an HttpResponseError;
        // unlike requestCompleted, requestFailed stays registered after use.
        HttpResponseError error = (HttpResponseError)param;

        if (this.requestFailed != null)
        {
            this.requestFailed(error);
        }
    }

    public void SendGetFriendsList()
    {
        // The reply is cached in getFriendsListOutDto.
        this.httpSendRequest.Send<GetFriendsListOutDto>(HttpCommand.get_friends_list, null, null);
    }

    public void SendReject(string otherUserId) {
        FriendOperationInDto dto = new FriendOperationInDto();
        dto.operation = FriendCurrentUserOperation.REJECT;
        dto.otherUserId = otherUserId;
        // Approve, request and remove below differ only in the operation value; all four replies
        // arrive as FriendOpOutDto.
        this.httpSendRequest.Send<FriendOpOutDto>(HttpCommand.friend_operation, dto, null);
    }

    public void SendApprove(string otherUserId)
    {
        FriendOperationInDto dto = new FriendOperationInDto();
        dto.operation = FriendCurrentUserOperation.APPROVE;
        dto.otherUserId = otherUserId;
        this.httpSendRequest.Send<FriendOpOutDto>(HttpCommand.friend_operation, dto, null);
    }

    public void SendRequest(string otherUserId)
    {
        FriendOperationInDto dto = new FriendOperationInDto();
        dto.operation = FriendCurrentUserOperation.REQUEST;
        dto.otherUserId = otherUserId;
        this.httpSendRequest.Send<FriendOpOutDto>(HttpCommand.friend_operation, dto, null);
    }

    public void SendRemove(string otherUserId) {
        FriendOperationInDto dto = new FriendOperationInDto();
        dto.operation = FriendCurrentUserOperation.REMOVE;
        dto.otherUserId = otherUserId;
        this.httpSendRequest.Send<FriendOpOutDto>(HttpCommand.friend_operation, dto, null);
    }

    public void SendSearch(string otherUserId)
    {
        GetPublicProfileInDto dto = new GetPublicProfileInDto();
        dto.otherUserId = otherUserId;
        // The profile that is found is cached in getPublicProfileOutDto for the screen to read.
        this.httpSendRequest.Send<GetPublicProfileOutDto>(HttpCommand.get_public_profile, dto, null);
    }

    public void SendGetRandomFriendsList()
    {
        GetRandomFriendsInDto dto = new GetRandomFriendsInDto();
        // Fixed number of candidates asked from the server on each call.
        dto.pickupCount = 10;

        this.httpSendRequest.Send<MultiPublicUserOutDto>(HttpCommand.get_random_friendList, dto, null);
    }

    public ConfigKadaiManager GetSelectedFriendConfigKadaiManager()
    {
        return SingletonMono<KadaiProxy>.instance.GetConfigKadaiManagerById(this.selectedPlayers.kadaiManager.managerId);
    }

    public int GetSelectedFriendDivisionId()
    {
        return this.selectedDivisionId;
    }

    public string GetSelectedFriendClubName()
    {
        return selectedName;
    }
}
