/*
 * Sets up one row of the event list and forwards its taps. Init stores the callbacks from Options
 * and, by mode, fills a banner row (downloaded texture, tap and info buttons, remaining time, new
 * mark), a friend-match row, or a section header. Each tap handler checks its stored delegate for
 * null before calling back into the scene. For banner rows with a positive end time, Update
 * refreshes the remaining-time label about once per second.
 */
using UnityEngine;
using FOX3api;
using Torravan;


/// <summary>
/// イベントリストの1項目
/// </summary>
public class WidgetEventList : MonoBehaviour
{
    /// <summary>
    /// イベントリストに入力データ
    /// </summary>
    public delegate void OnClick(BannerProperty property);
    public delegate void OnClickFriendMatch();

    public enum Mode
    {
        EventBanner = 0,
        FriendMatch,
        SpecialTitle,
        PermanentTitle,
    }


    /// <summary>
    /// As a struct, Options is copied on every assignment, so each row keeps its own mode, property
    /// and callbacks.
    /// </summary>
    public struct Options
    {
        public Mode mode;

        public BannerProperty property;
        public OnClick onClick;
        public OnClick onClickInfo;
        public OnClickFriendMatch onClickFriendMatch;
    }


    private OnClick onClick;
    private OnClick onClickInfo;
    private OnClickFriendMatch onClickFriendMatch;

    private UILabel lblRemain;

    private UILabel lblStatus;

    /// <summary>
    /// Collects frame time between refreshes of the remaining-time label.
    /// </summary>
    private float expireRenewCount;
    private string expireFormat;
    /// <summary>
    /// Stays 0 for friend and header rows, which keeps Update from refreshing them.
    /// </summary>
    private long eventEnd;


    public void Init(Options options)
    {
        this.onClick = options.onClick;
        this.onClickInfo = options.onClickInfo;
        this.onClickFriendMatch = options.onClickFriendMatch;

        // Banner and friend modes look under Panel; title modes use the Header child instead.
        var pannel = transform.FindChild("Panel");

        switch (options.mode)
        {
            case Mode.EventBanner:
                //--------------------------
                // Banner
                //--------------------------
                var bannerTexture = pannel.FindChild("Banner").gameObject.GetComponent<UITexture>();
                // The texture is looked up by the URL the scene downloaded. If it is absent, the
                // prefab's own texture stays.
                var tex = ImagePool.instance.GetTexture(options.property.GetUrl());
                if (tex != null)
                    bannerTexture.mainTexture = tex;

                // The banner's property becomes the button parameter, which OnClickButton passes
                // back as a BannerProperty.
                SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(pannel.gameObject, OnClickButton, options.property);

                //--------------------------
                // infoButton
                //--------------------------
                if (onClickInfo != null)
                {
                    // The info button is shown only when an info callback was supplied.
                    var infoBaseObj = pannel.FindChild("BtnInfo");
                    infoBaseObj.gameObject.SetActive(true);

                    SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(infoBaseObj.FindChild("BtnInfo").gameObject, OnClickButtonInfo, options.property );
                }

                //---- 残り時間 ------------------------
                var remain = pannel.FindChild("Event/Remain").gameObject;
                eventEnd = options.property.GetEventEnd();

                // A non-positive end time hides the remaining-time block, and Update then never
                // refreshes.
                if (eventEnd > 0)
                {
                    GameObject lblRemainObject = pannel.FindChild("Event/Remain/LabelRemainValue").gameObject;

                    lblRemain = lblRemainObject.GetComponent<UILabel>();

                    SetExpire();
                }
                else
                {
                   remain.SetActive(false);
                }
                //-------------------------------

                var status = pannel.FindChild("Event/LabelStatus").gameObject;
                status.SetActive(false);

                GameObject newMark = pannel.FindChild("IconNew").gameObject;
                newMark.SetActive(EventProxy.instance.GetNewEventFlag(options.property.GetEventId()));
                break;

            case Mode.FriendMatch:
                // Uses the same link key the scene added to the download list, so the texture is
                // found in ImagePool.
                var candidateUrl = TutorialProxy.instance.GetLinkUrl("friends_event_banner");
                if(!string.IsNullOrEmpty(candidateUrl))
                {
                    var bannerFriendTexture = pannel.FindChild("Banner").gameObject.GetComponent<UITexture>();
                    var texFriend = ImagePool.instance.GetTexture( TutorialProxy.instance.GetLinkUrl("friends_event_banner") );
                    if (texFriend != null)
                        bannerFriendTexture.mainTexture = texFriend;
                }

                var friend = pannel.FindChild("FriendMatchSprite").gameObject;
                friend.SetActive(true);

                // The button parameter is null, because the friend-match callback takes no
                // arguments.
                SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(pannel.gameObject, OnClickFriendMatchButton, null);

                var friendInfoBaseObj = pannel.FindChild("BtnInfo");
                friendInfoBaseObj.gameObject.SetActive(false);


                //---- 残り時間 ------------------------
                var friendRemain = pannel.FindChild("Event/Remain").gameObject;
                friendRemain.SetActive(false);

                var friendStatus = pannel.FindChild("Event/LabelStatus").gameObject;
                friendStatus.SetActive(false);

                GameObject friendNewMark = pannel.FindChild("IconNew").gameObject;
                friendNewMark.SetActive(false);

                break;

            case Mode.SpecialTitle:
                // Both title modes use the same header path and differ only in the localized text.
                var specialHeader = transform.FindChild("Header");

                UILabel specialTitle = specialHeader.FindChild("Sprite/Label").gameObject.GetComponent<UILabel>();
                specialTitle.text = LocalizationProxy.instance.GetKey("EventList.SpecialEvent");
                break;

            case Mode.PermanentTitle:
                var permanentHeader = transform.FindChild("Header");

                UILabel premanentTitle = permanentHeader.FindChild("Sprite/Label").gameObject.GetComponent<UILabel>();
                premanentTitle.text = LocalizationProxy.instance.GetKey("EventList.PermanentEvent");
                break;
        }
    }

    private void OnClickButton( object param)
    {
        if (onClick != null)
        {
            onClick(param as BannerProperty);
        }

    }

    private void OnClickButtonInfo( object param)
    {
        if (onClickInfo != null)
        {
            onClickInfo(param as BannerProperty);
        }
    }


    private void OnClickFriendMatchButton(object param)
    {
        if (onClickFriendMatch != null)
        {
            onClickFriendMatch();
        }
    }

    private void SetExpire()
    {
        // An empty remaining-time string hides the whole Remain block.
        lblRemain.text = ShopProxy.instance.CalcRemainString(eventEnd);

        if (string.IsNullOrEmpty(lblRemain.text))
        {
            var remainObj = transform.FindChild("Panel/Event/Remain").gameObject;
            remainObj.SetActive(false);
        }
    }

    private void Update()
    {
        // Subtracting one second keeps the remainder. For example, frames of 0.4 s give 0.4, 0.8,
        // then 1.2, which triggers a refresh and leaves 0.2.
        if (eventEnd > 0)
        {
            expireRenewCount += Time.deltaTime;
            if (expireRenewCount > 1.0f)
            {
                expireRenewCount--;
                SetExpire();
            }
        }
    }
}
