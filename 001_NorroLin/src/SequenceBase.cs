/*
 * Base for the download-screen sequences: each subclass's Update advances its own work and exposes
 * progress through the public flags and sizes that the scene polls every frame. The constructor
 * prepares the HTTP request objects, whose success and failure callbacks subclasses override.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using Torravan;
using FOX3api;

public abstract class SequenceBase
{
    public SequenceBase(GameObject gameObject, int httpNum = 1)
    {
        // With httpNum above 1, an extra pool of that many requests is built that also ignores
        // errors; otherwise the list stays null. The single httpSendRequest is always created, so
        // httpNum 3 yields four requests.
        if (httpNum > 1) {
            var httpSendReqOption = new HttpSendRequest.Options(HttpSendRequest.Options.HIDE_SPINNER | HttpSendRequest.Options.IGNORE_ERROR);
            this.httpSendRequestList = new List<HttpSendRequest>();
            for (int i = 0; i < httpNum; i++) {
                this.httpSendRequestList.Add(HttpSendRequest.Create(gameObject, OnHttpSuccess, OnHttpFailed, httpSendReqOption));
            }
        }
        
        var sendReqOption = new HttpSendRequest.Options(HttpSendRequest.Options.HIDE_SPINNER); 
        this.httpSendRequest = HttpSendRequest.Create(gameObject, OnHttpSuccess, OnHttpFailed, sendReqOption);
    }

    protected HttpSendRequest httpSendRequest;
    protected List<HttpSendRequest> httpSendRequestList;

    public bool isReady { get; protected set; }
    public bool isFinish { get; protected set; }
    public bool isSuccess { get; protected set; }
    public bool isError { get; protected set; }
    public string errorMessage { get; protected set; }
    public string message { get; protected set; }
    public int downloadingSize { get; protected set; }
    public int downloadedSize { get; protected set; }
    public int totalSize { get; protected set; }

    public abstract void Update();

    public virtual void OnHttpSuccess(BaseDto param)
    {
        DebugUtils.LogError("need to implement override function!");
    }

    public virtual void OnHttpFailed(BaseDto param)
    {
        DebugUtils.LogError("need to implement override function!");
    }
}
