/*
 * Common base for the singleton proxies. Each subclass creates its HTTP sender in InitProxy.
 * Callers register a single completion callback and a single failure callback, and each new Set
 * call replaces the previous one. PreviousFoxUser only stores and returns a FoxUser.
 */
using UnityEngine;
using Torravan;
using FOX3api;

public abstract class BaseProxy<T> : SingletonMono<T> where T : Component
{
	protected abstract void InitProxy();

    protected abstract void ResetProxy();

    protected abstract void DestroyProxy();

    protected BaseProxy()
    {

    }
    
    protected HttpSendRequest httpSendRequest;

	protected GameObject getHttpGameObject(){
		// Reuses an existing child named HttpSendRequest, so repeated calls return the same object
		// instead of adding siblings.
		var trans = this.gameObject.transform.FindChild ("HttpSendRequest");
		if (trans == null) {
			var go = new GameObject ("HttpSendRequest");
			go.transform.parent = this.gameObject.transform;
			return go;
		} else {
			return trans.gameObject;
		}
	}

    public delegate void RequestCompleted(HttpCommand command, BaseDto result);
    public delegate void RequestCompleted<S>( HttpCommand command, S result);

	protected RequestCompleted requestCompleted;

	protected HttpSendRequest.FailedCallback requestFailed;

    public void SetFailedCallback (HttpSendRequest.FailedCallback callback)
    {
        this.requestFailed = callback;
    }

    public void SetCompleteCallback(RequestCompleted callback)
    {
        this.requestCompleted = callback;
    }

    /// <summary>
    /// Clears both callbacks so that a later reply or failure reaches neither.
    /// </summary>
    public void ClearCallback()
    {
        requestCompleted = null;
        requestFailed = null;
    }

    FoxUser _previousFoxUser;
    public FoxUser PreviousFoxUser { 
        set
        {
            _previousFoxUser = value;
        }
        get
        {
            var tmp = _previousFoxUser;
            return tmp;
        } 
    }
}
