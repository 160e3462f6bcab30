/*
 * Sends the user id and named events to two analytics SDKs and starts session measurement.
 * InitProxy instantiates the analytics prefab under this object and initialises the MAT binding,
 * and each resume from pause measures a new session.
 */
using UnityEngine;
using Torravan;
using FOX3api;

public class AnalyticsProxy : BaseProxy<AnalyticsProxy>
{
    public AnalyticsProxy()
    {

    }

    public static AnalyticsProxy Create(GameObject go)
    {
        AnalyticsProxy proxy = go.AddComponent<AnalyticsProxy> ();
        proxy.InitProxy ();
        return proxy;
    }

    public void SetUserId(string clientId)
    {
        MetapsAnalyticsScript.SetUserProfile("ORIGINAL_ID", clientId);
        MATSDK.MATBinding.SetUserId(clientId);
    }

    public void TrackEvent(string category, string name)
    {
        MetapsAnalyticsScript.TrackEvent(category, name);
        // MAT takes a single event name, so category and name are joined with a space: "shop" and
        // "open" become "shop open".
        MATSDK.MATBinding.MeasureEvent(category + " " + name);
    }

    protected override void InitProxy()
    {
        GameObject prefab = BundleResource.Load<GameObject>("Prefabs/MetapsAnalytics.prefab");
        GameObject go = GameObject.Instantiate(prefab) as GameObject;
        // Parenting keeps the analytics instance under the proxy object.
        go.transform.parent = gameObject.transform;

        MATSDK.MATBinding.Init("YOUR_MAT_ADVERTISER_ID", "YOUR_MAT_CONVERSION_KEY");
        MATSDK.MATBinding.MeasureSession();
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (!pauseStatus)
        {
            MATSDK.MATBinding.MeasureSession(); // resume the tracking
        }
    }

    protected override void DestroyProxy()
    {
    }

    protected override void ResetProxy()
    {
    }
}
