/*
 * Fetches and claims gift-box presents through one HTTP sender, with the spinner option left at
 * zero. Both success and failure go to the single requestCompleted callback, so the listener must
 * tell them apart by the command and the DTO it receives. Only GetLocalPresents sets that
 * callback; ClaimAllPresents and ClaimPresent reuse whichever callback was set before.
 */
using UnityEngine;
using Torravan;
using FOX3api;
/// <summary>
/// Proxy for gift-box presents; all results go to the single callback held in requestCompleted.
/// </summary>
public class PresentProxy : BaseProxy<PresentProxy>
{
    public static PresentProxy Create(GameObject go)
    {
        PresentProxy proxy = go.AddComponent<PresentProxy>();
        proxy.InitProxy();
        return proxy;
    }
    protected override void InitProxy()
    {
        HttpSendRequest.Options options = new HttpSendRequest.Options(0);
        httpSendRequest = HttpSendRequest.Create(getHttpGameObject(), OnHttpSuccess, OnHttpFailed, options);
    }
    protected override void DestroyProxy()
    {
    }
    protected override void ResetProxy()
    {
    }
    public int GetLocalPresentBoxSize()
    {
        // The local box size comes from the cached user status, not from a server call.
        return SingletonMono<GameWork>.instance.FoxUser.status.presentCount;
    }
    public void GetLocalPresents(RequestCompleted callback)
    {
        SetCompleteCallback(callback);
        BaseInputDto dto = new BaseInputDto();
        httpSendRequest.Send<PresentsOutDto>(HttpCommand.get_all_presents, dto);
    }
    /// <summary>
    /// Compares the claimed total with the cached box size; for example, 3 expired plus 5 claimed
    /// equals a box size of 8, which gives true.
    /// </summary>
    public bool IsAllPresentsClaimed(ClaimAllPresentsOutDto claimAllPresentsOutDto)
    {
        return (NumPresentsClaimed(claimAllPresentsOutDto) == GetLocalPresentBoxSize());
    }
    public int NumPresentsClaimed(ClaimAllPresentsOutDto claimAllPresentsOutDto)
    {
        // Expired presents count as claimed, so both lists must be non-null.
        return claimAllPresentsOutDto.expiredPresents.Count + claimAllPresentsOutDto.presents.Count;
    }
    public void ClaimAllPresents()
    {
        BaseInputDto dto = new BaseInputDto();
        httpSendRequest.Send<ClaimAllPresentsOutDto>(HttpCommand.claim_all_presents, dto);
    }
    public void ClaimPresent(Present present)
    {
        ClaimPresentInDto dto = new ClaimPresentInDto();
        dto.presentId = present.presentId;
        httpSendRequest.Send<ClaimPresentOutDto>(HttpCommand.claim_present, dto);
    }
    void OnHttpSuccess(BaseDto param)
    {
        DebugUtils.Log("PresentProxy:OnHttpSuccess" );
        httpSendRequest.SetDisableButtonObject(true);
        if (requestCompleted != null)
        {
            requestCompleted(httpSendRequest.lastCommand, param);
        }
    }
    void OnHttpFailed(BaseDto param)
    {
        DebugUtils.Log("PresentProxy:OnHttpFailed");
        if (requestCompleted != null)
        {
            // Failure uses the same callback and arguments as success, so the caller decides by
            // the DTO type.
            requestCompleted(httpSendRequest.lastCommand, param);
        }
    }
}
