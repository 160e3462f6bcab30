/*
 * Claims the point-transfer event reward from the server and hands the result to one of two
 * caller-set callbacks. Create adds the component and builds the HTTP sender with the spinner
 * hidden. GetPlayerTransferReward sends the credentials, and the reply comes back through
 * OnHttpSuccess or OnHttpFailed, tagged with the sender's last command. Both callbacks should be
 * set before sending, because they are read only when the reply arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using Torravan;
using FOX3api;
public class PointTransferProxy : BaseProxy<PointTransferProxy>
{
    public static PointTransferProxy Create(GameObject go)
    {
        PointTransferProxy proxy = go.AddComponent<PointTransferProxy>();
        proxy.InitProxy();
        return proxy;
    }
    protected override void InitProxy()
    {
        HttpSendRequest.Options options = new HttpSendRequest.Options(HttpSendRequest.Options.HIDE_SPINNER);
        httpSendRequest = HttpSendRequest.Create(getHttpGameObject(), OnHttpSuccess, OnHttpFailed, options);
    }
    private void OnHttpSuccess(BaseDto param)
    {
        // Only replies to get_transfer_event_reward reach the caller; any other command's success
        // is dropped.
        HttpCommand target = httpSendRequest.lastCommand;
        switch (target)
        {
            case HttpCommand.get_transfer_event_reward:
                InvokeRequestCallback(httpSendRequest.lastCommand, param, true);
                break;
            default:
                break;
        }
    }

    private void OnHttpFailed(BaseDto param)
    {
        DebugUtils.LogWarning("Http Failed on reward claiming");

        InvokeRequestCallback(httpSendRequest.lastCommand, param, false);
    }
    /// <summary>
    /// If the success callback is unset, a successful reply falls through to the failed callback
    /// when one is set.
    /// </summary>
    private void InvokeRequestCallback(HttpCommand command, BaseDto dto, bool success)
    {
        if (requestCallback != null && success)
        {
            requestCallback(command, dto);
        }
        else if (failedCallback != null)
        {
            failedCallback(command, dto);
        }
    }
    public void GetPlayerTransferReward(string fox2Id, string fox2password)
    {
        TransferPointsInDto dto = new TransferPointsInDto();
        dto.originUid = fox2Id;
        dto.password = fox2password;
        httpSendRequest.Send<TransferPointsOutDto>(HttpCommand.get_transfer_event_reward, dto);
    }
    /// <summary>
    /// Each setter replaces any earlier callback, so only one listener of each kind is kept.
    /// </summary>
    private RequestCompleted requestCallback;
    private RequestCompleted failedCallback;
    public void SetRequestCallback(RequestCompleted callback)
    {
        requestCallback = callback;
    }

    public void SetRequestFailedCallback(RequestCompleted callback)
    {
        failedCallback = callback;
    }
    public ClientPointTransfer GetClientPointTransfer()
    {
        // Only the first event in EventProxy's list is used; a null or empty list gives null.
        List<ClientPointTransfer> rewardsTransfer = SingletonMono<EventProxy>.instance.GetPointTransferEvents();
        if (rewardsTransfer == null || rewardsTransfer.Count <= 0)
            return null;

        return rewardsTransfer[0];
    }
    protected override void ResetProxy()
    {
    }
    protected override void DestroyProxy()
    {
    }
}
