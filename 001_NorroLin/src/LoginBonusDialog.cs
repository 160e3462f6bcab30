/*
 * Shows a login bonus screen built from a prefab: a background image, a navigation bar with the
 * campaign's sub text, a button, and one of three item layouts chosen by the campaign mode. Create
 * instantiates the prefab under a parent and runs Init, which sets up the parts that stay fixed
 * and then calls Reinit. Recreate calls only Reinit, so Init must have run first. Reinit picks the
 * daily, monthly or repeat panel, hides the other two, clears the slots of the chosen one and
 * fills them with item widgets, marking claimed days.
 */
using FOX3api;
using Menu;
using System;
using System.Collections.Generic;
using UnityEngine;
using Torravan;

public class LoginBonusDialog : MonoBehaviour
{
    public struct Options
    {
        public CampaignItems campaignItems;
        public Dictionary<int, int> dayToItemId;
        public List<int> daysCampaignClaimed;
        public SimpleButtonBase.buttonCallBack OnDialogButtonPressed;
    }

    /// <summary>
    /// Slot counts in the prefab: the daily panel has Icon1 to Icon5, the monthly one Icon01 to
    /// Icon42 and the repeat one Icon01 to Icon30.
    /// </summary>
    private const int MAX_DAILY = 5;
    private const int MAX_MONTHLY = 31;
    private const int MAX_MONTHLY_WIDGETS = 42;  // 6 rows * 7 columns
    private const int MAX_REPEAT = 30;
    private const float FIRST_MESSAGE_DELAY = 0.25f;

    private MenuNavi menuNavi;
    private string message;
    private GameObject goDaily;
    private GameObject goMonthly;
    private GameObject goRepeat;
    private SimpleButtonBase.buttonCallBack callback;

    // For monthly calendar, starting point is Sunday
    private Dictionary<System.DayOfWeek, int> dayOffset = new Dictionary<System.DayOfWeek, int>()
    {
        { System.DayOfWeek.Monday, 1 },
        { System.DayOfWeek.Tuesday, 2 },
        { System.DayOfWeek.Wednesday, 3 },
        { System.DayOfWeek.Thursday, 4 },
        { System.DayOfWeek.Friday, 5 },
        { System.DayOfWeek.Saturday, 6 },
        { System.DayOfWeek.Sunday, 0 },
    };

    /// <summary>
    /// The prefab must carry a LoginBonusDialog component on its root; the returned component
    /// belongs to the new child object, not to go.
    /// </summary>
    public static LoginBonusDialog Create(GameObject go, Options options)
    {
        GameObject asset = BundleResource.Load<GameObject>("Common/Dialog/LoginBonusDialog.prefab");
        GameObject obj = NGUITools.AddChild(go, asset);
        LoginBonusDialog loginBonusDialog = obj.GetComponent<LoginBonusDialog>();
        loginBonusDialog.Init(options);
        return loginBonusDialog;
    }

    /// <summary>
    /// Only the layout is rebuilt; the background, the delayed message and the button callback keep
    /// what the first Init set.
    /// </summary>
    public void Recreate(Options options)
    {
        Reinit(options);
    }

    public void Close()
    {
        Destroy(gameObject);
    }

    private void Init(Options options)
    {
        ClientCampaignEvent campaignEvent = EventProxy.instance.GetCampaignEvent(options.campaignItems.campaignId);

        // The texture name comes from the campaign's background pattern; when nothing loads, the
        // prefab's own background stays.
        Texture background = BundleResource.Load<Texture>("Init/SingleFiles/BG/" + options.campaignItems.backgroundPattern + ".png");
        if (background != null)
        {
            GameObject goBackground = gameObject.transform.FindChild("Background").gameObject;
            UITexture uiTextureBackground = goBackground.GetComponent<UITexture>();
            uiTextureBackground.mainTexture = background;
        }

        menuNavi = MenuNavi.Create(gameObject, new MenuNavi.Options(), MenuNavi.Mode.LoginBonus);
        menuNavi.Open();

        // Reinit sets the same sub text at once; SetMessage applies the stored copy again after
        // the delay and then clears it.
        message = campaignEvent.subText;
        Invoke("SetMessage", FIRST_MESSAGE_DELAY);

        goDaily = gameObject.transform.FindChild("Daily").gameObject;
        goMonthly = gameObject.transform.FindChild("Monthly").gameObject;
        goRepeat = gameObject.transform.FindChild("Repeat").gameObject;

        GameObject goButton = gameObject.transform.FindChild("Button").gameObject;
        SimpleSpriteButton simpleSpriteButton = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(goButton, options.OnDialogButtonPressed);

        Reinit(options);
    }

    private void Reinit(Options options)
    {
        ClientCampaignEvent campaignEvent = EventProxy.instance.GetCampaignEvent(options.campaignItems.campaignId);

        menuNavi.SetMessage(campaignEvent.subText);

        // A mode not listed here leaves every panel as it was, so nothing new is shown. monthly
        // and monthlySkip share the monthly panel and differ only in the calendar offset, while
        // normal and consecutive use the same repeat layout.
        switch (options.campaignItems.campaignMode)
        {
            case "monthlySkip": // skips days already claimed; uses calendar like for monthly
                InitMonthlyBonus(options.dayToItemId, options.daysCampaignClaimed, campaignEvent, true);
                break;
            case "monthly": // loops back to first day after last day
                InitMonthlyBonus(options.dayToItemId, options.daysCampaignClaimed, campaignEvent, false);
                break;
            case "normal":
                InitRepeatBonus(options.dayToItemId, options.daysCampaignClaimed, campaignEvent);
                break;
            case "consecutive":
                InitRepeatBonus(options.dayToItemId, options.daysCampaignClaimed, campaignEvent);
                break;
            case "constant":    // no repeat; consecutive days equal multiple (usually 5x) presents from the same item.
                InitDailyBonus(options.campaignItems.campaignItems, campaignEvent);
                break;
        }
    }

    /// <summary>
    /// Uses the campaign's item list in order rather than the day map, and marks no claimed days.
    /// </summary>
    private void InitDailyBonus(List<PresentedItem> loginBonusItems, ClientCampaignEvent campaignEvent)
    {
        goDaily.SetActive(true);
        goMonthly.SetActive(false);
        goRepeat.SetActive(false);

        UILabel labelTitle = goDaily.transform.FindChild("Header/textLayer").gameObject.GetComponent<UILabel>();
        labelTitle.text = campaignEvent.titleText;

        // Hide all daily widgets
        for (int i = 1; i <= MAX_DAILY; i++)
        {
            Transform tIcon = goDaily.transform.FindChild("Icons/Icon" + i);
            tIcon.gameObject.SetActive(false);
            // Destroys item widgets left under each slot by an earlier call, while keeping the
            // slot itself.
            foreach (WidgetCommonItem oldWidget in tIcon.GetComponentsInChildren<WidgetCommonItem>(true))
            {
                if (oldWidget.transform != tIcon)
                {
                    Destroy(oldWidget.gameObject);
                }
            }
        }

        // Fills slots from Icon1 upward; with seven items, the first five fill Icon1 to Icon5 and
        // the last two are not shown.
        int numDays = 1;
        foreach (var loginBonus in loginBonusItems)
        {
            if (numDays > MAX_DAILY)
            {
                break;
            }

            GameObject goItem = goDaily.transform.FindChild("Icons/Icon" + numDays).gameObject;
            goItem.SetActive(true);

            WidgetCommonItem.Options widgetOptions = new WidgetCommonItem.Options();
            widgetOptions.itemId = loginBonus.itemId;
            WidgetCommonItem.Create(goItem, widgetOptions);

            numDays++;
        }
    }

    /// <summary>
    /// Shared by the monthly and repeat layouts. It clears all maxWidgets slots, then places one
    /// widget per dictionary entry in consecutive slots starting at widgetNum, in the dictionary's
    /// enumeration order; the day key decides only the claim marks, not the slot.
    /// </summary>
    private void InitMonthlyRepeatBonus(GameObject goBase, Dictionary<int, int> dayToItemId, List<int> daysCampaignClaimed, ClientCampaignEvent campaignEvent, int widgetNum, int maxWidgets)
    {
        UILabel labelTitle = goBase.transform.FindChild("Header/textLayer").gameObject.GetComponent<UILabel>();
        labelTitle.text = campaignEvent.titleText;

        // hide all widgets
        for (int i = 1; i <= maxWidgets; i++)
        {
            Transform tItem = goBase.transform.FindChild(string.Format("Icons/Icon{0:00}", i));
            Transform tItemContainer = tItem.FindChild("Item");
            tItem.gameObject.SetActive(false);

            // need to clean up inside WidgetCommonItem as well since it's inside a UIDragScrollView
            for (int j = 0; j < tItemContainer.childCount; j++)
            {
                Destroy(tItemContainer.GetChild(j).gameObject);
            }
        }

        // The last entry of the claimed list, not its largest value, counts as the newest claim;
        // an empty list cannot be indexed here, which both callers assert against.
        int lastDayClaimed = daysCampaignClaimed[daysCampaignClaimed.Count - 1];

        foreach (var kvp in dayToItemId)
        {
            int day = kvp.Key;
            int itemId = kvp.Value;

            DebugUtils.Assert(day <= maxWidgets, "Only 31 days in a month!");

            GameObject goItem = goBase.transform.FindChild(string.Format("Icons/Icon{0:00}", widgetNum)).gameObject;
            GameObject goItemContainer = goItem.transform.FindChild("Item").gameObject;
            goItem.SetActive(true);

            WidgetCommonItem.Options widgetOptions = new WidgetCommonItem.Options();
            widgetOptions.itemId = itemId;
            WidgetCommonItem widget = WidgetCommonItem.Create(goItemContainer, widgetOptions);

            // Example: claimed days [1, 2, 3] give lastDayClaimed 3. Day 3 gets a visible
            // checkmark, days 1 and 2 get SetCheckmark(false) and are blackened, and an unclaimed
            // day 4 is left as is.
            if (daysCampaignClaimed.Contains(day))
            {
                bool showCheckmark = (day == lastDayClaimed);
                widget.SetCheckmark(showCheckmark);
            }

            if (day < lastDayClaimed)
            {
                widget.SetBlack();
            }

            widgetNum++;
        }
    }

    /// <summary>
    /// With isCalendar, the first entry is shifted to the weekday column of the first of the
    /// current month, counting Sunday as 0. If the first falls on a Wednesday the offset is 3 and
    /// the first entry lands in Icon04; without the calendar it lands in Icon01.
    /// </summary>
    private void InitMonthlyBonus(Dictionary<int, int> dayToItemId, List<int> daysCampaignClaimed, ClientCampaignEvent campaignEvent, bool isCalendar)
    {
        DebugUtils.Assert(daysCampaignClaimed.Count > 0, "monthly bonuses must have at least 1 day claimed");

        goDaily.SetActive(false);
        goMonthly.SetActive(true);
        goRepeat.SetActive(false);

        int widgetNum = 1;

        if (isCalendar)
        {
            DateTime dt = HttpSendRequest.GetCurrentDateTime();
            DateTime firstDateOfMonth = new DateTime(dt.Year, dt.Month, 1);
            widgetNum += dayOffset[firstDateOfMonth.DayOfWeek];
        }

        goMonthly.transform.FindChild("Panel").gameObject.SetActive(isCalendar);

        InitMonthlyRepeatBonus(goMonthly, dayToItemId, daysCampaignClaimed, campaignEvent, widgetNum, MAX_MONTHLY_WIDGETS);
    }

    /// <summary>
    /// Always starts at the first slot and clears up to 30 slots.
    /// </summary>
    private void InitRepeatBonus(Dictionary<int, int> dayToItemId, List<int> daysCampaignClaimed, ClientCampaignEvent campaignEvent)
    {
        DebugUtils.Assert(daysCampaignClaimed.Count > 0, "repeat bonuses must have at least 1 day claimed");

        goDaily.SetActive(false);
        goMonthly.SetActive(false);
        goRepeat.SetActive(true);

        int widgetNum = 1;

        InitMonthlyRepeatBonus(goRepeat, dayToItemId, daysCampaignClaimed, campaignEvent, widgetNum, MAX_REPEAT);
    }

    /// <summary>
    /// Called by name through Invoke in Init; clearing message drops the stored text once it has
    /// been shown.
    /// </summary>
    void SetMessage()
    {
        menuNavi.SetMessage(message);
        message = null;
    }
}
