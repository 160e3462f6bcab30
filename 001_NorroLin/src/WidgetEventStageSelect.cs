/*
 * One selectable special-match event card. Init fills the banner, subtitle, details, stamina cost,
 * remaining count and opponent team rating from a ClientSpecialMatchEvent, and wires the panel
 * button to report the event id. The remaining count comes from HomeProxy's count-and-reset data
 * when present, else from the event's limit, and a count of 0 disables the button. Init writes the
 * event's opponent into MatchProxy before reading the opponent deck for the rating, so the card
 * initialised last decides the stored opponent.
 */
using UnityEngine;
using Torravan;
using FOX3api;

public class WidgetEventStageSelect : MonoBehaviour
{
    public struct Options
    {
        public ClientSpecialMatchEvent configEvent;
        public OnClick onClick;
    }

    public delegate void OnClick(int eventId);

    private OnClick onClick=null;


    public void Init(Options options)
    {
        onClick=options.onClick;

        Transform panel=transform.FindChild("Panel");

        UITexture banner=panel.FindChild("Banner").gameObject.GetComponent<UITexture>();
        Texture2D image=Torravan.SingletonMono<ImagePool>.instance.GetTexture(options.configEvent.eventMeta.bannerImage);
        if (image!=null)
        {
            banner.mainTexture=image;
        }
        // The event id is the button parameter and comes back through OnClickButton.
        SimpleSpriteButton button=SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(panel.gameObject,OnClickButton,options.configEvent.eventMeta.eventId);

        panel.FindChild("Event/SpecialMatchInfo/LabelLevel").gameObject.GetComponent<UILabel>().text = options.configEvent.subtitleText;		//高難度
        panel.FindChild("Event/LabelStatus").gameObject.GetComponent<UILabel>().text = options.configEvent.detailsText;

        var limit = options.configEvent.limit;
        var reset = Torravan.SingletonMono<HomeProxy>.instance.GetCountAndResetTime(ConfigEventType.COUNT_LIMITED, options.configEvent.eventMeta.eventId);
        if (reset != null) limit = reset.remainingCount;
        panel.FindChild("Event/Remain/LabelRemainValue").gameObject.GetComponent<UILabel>().text = limit.ToString();	//回数
        if (limit == 0)
        {
            button.SetEnable(false, false);
        }

        panel.FindChild("Event/SpecialMatchInfo/LabelStaminaValue").gameObject.GetComponent<UILabel>().text = options.configEvent.requiredStaminaPoints.ToString();
        SingletonMono<MatchProxy>.instance.specialMatchOpponent = options.configEvent.opponent;
        panel.FindChild("Event/SpecialMatchInfo/LabelTeamRateValue").gameObject.GetComponent<UILabel>().text = SingletonMono<DeckProxy>.instance.GetDeckPotentialRating(SingletonMono<MatchProxy>.instance.GetOpponentDeck()).ToString();

        GameObject iconNewObject = panel.FindChild("IconNew").gameObject;
        iconNewObject.SetActive(false);

        panel.FindChild("BtnInfo").gameObject.SetActive(false);
    }

    void OnClickButton(object param)
    {
        if (onClick!=null)
        {
            // The cast matches the int event id given when the button was created.
            onClick((int)param);
        }
    }
}
