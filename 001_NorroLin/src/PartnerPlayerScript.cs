/*
 * Forwards a release on this object's UIEventTrigger to the registered callback, passing this
 * GameObject and the stored player index, which stays -1 until SetPlayerIndex is called.
 */
using UnityEngine;

public class PartnerPlayerScript : MonoBehaviour
{

    public delegate void PartnerPlayerCallback(GameObject go, int playerIndex);
    PartnerPlayerCallback callback = null;
    int playerIndex = -1;

    public void SetPlayerIndex(int index)
    {
        playerIndex = index;
    }

    public int GetPlayerIndex()
    {
        return playerIndex;
    }

    public void SetPlayerCallback(PartnerPlayerCallback callback)
    {
        this.callback = callback;
    }

    // Use this for initialization
    void Start()
    {
        this.gameObject.GetComponent<UIEventTrigger>().onRelease.Add(new EventDelegate(OnPartnerPressed));
    }

    void OnPartnerPressed()
    {
        // With no callback registered, the release is ignored.
        if (callback != null)
        {
            callback(gameObject, playerIndex);
        }
    }
}
