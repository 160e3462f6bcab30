/*
 * Fills a gacha event card from its event's first meta entry and forwards scout-button releases to
 * a registered delegate. SetEventObject stores the event and then finds the child labels and
 * button by path, so that hierarchy must already exist. The callback is read only when the button
 * is released, so it can be set before or after SetEventObject.
 */
using UnityEngine;
using FOX3api;

public class GachaWidget : MonoBehaviour
{
    private ClientGachaEvent gachaEvent;
    private ScoutButtonDelegate callback;

    public void SetEventObject(ClientGachaEvent gachaEvent)
    {
        this.gachaEvent = gachaEvent;
        InitVisuals();
    }

    private void InitVisuals()
    {
        UILabel title = gameObject.transform.Find("BottomLabel/Title").gameObject.GetComponent<UILabel>();

        // Index 0 is read without a check, so metas must hold at least one entry.
        title.text = gachaEvent.metas[0].titleText;

        UILabel description = gameObject.transform.Find("BottomLabel/Label").gameObject.GetComponent<UILabel>();

        description.text = gachaEvent.metas[0].detailsText;

        UIEventTrigger eventTrigger = gameObject.transform.Find("ScoutButton/Button").gameObject.GetComponent<UIEventTrigger>();

        // This is a plain list add, so each SetEventObject call registers one more handler and the
        // callback then runs once per handler on each release.
        eventTrigger.onRelease.Add(new EventDelegate(ScoutButtonReleased));
    }



    private void ScoutButtonReleased() {
		// With no callback registered, a release does nothing.
		if (this.callback != null) {
			this.callback(this.gachaEvent);
		}
	}

    private void SetInfoUrl(string url)
    {
    }

    private void SetBannerUrl(string bannerUrl)
    {
    }

	public void SetWidgetButtonCallback(ScoutButtonDelegate callback) {
		this.callback = callback;
	}

	public delegate void ScoutButtonDelegate(ClientGachaEvent eventObject);
}
