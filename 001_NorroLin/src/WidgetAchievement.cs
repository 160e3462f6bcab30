/*
 * Fills one achievement row from an Options value: title, stage description, reward amount and
 * icon, progress text, a width-scaled progress bar, and the stage level. The level is shown as
 * level plus one capped at the stage count, so with 5 stages both level 4 and level 5 show 5 of 5.
 * The collect panel becomes a button that is enabled only when the stage is claimable and a claim
 * callback was supplied; pressing it hands the stored achievement to that callback. Init can run
 * again on the same row, replacing the stored options and the previous reward icon.
 */
using UnityEngine;
using Torravan;

public class WidgetAchievement : MonoBehaviour
{
    /// <summary>
    /// Receives the achievement that the row was last initialised with.
    /// </summary>
    public delegate void ButtonPressed(AchievementProxy.UserAchievement userAchievement);

    public struct Options
    {
        public AchievementProxy.UserAchievement userAchievement;
        public ButtonPressed onClaimPressed;
    }

    private GameObject itemIcon;

    #pragma warning disable 0649
    [SerializeField] private GameObject lblName;
    [SerializeField] private GameObject lblDescription;
    [SerializeField] private GameObject lblAmount;
    [SerializeField] private GameObject lblProgress;
    [SerializeField] private GameObject lblLevel;
    [SerializeField] private GameObject sprProgress;
    [SerializeField] private GameObject goPanel;
    [SerializeField] private GameObject goCollect;
    [SerializeField] private GameObject goRewardIcon;
    [SerializeField] private GameObject goMask;

    /// <summary>
    /// Static, so it is shared by every row: the first sprite's width becomes the full-bar width,
    /// and each row then narrows its own sprite from that value.
    /// </summary>
    private static int gaugeWidth;
    private Options options;

    public void Init(Options options)
    {
        this.options = options;

        var userAchievement = options.userAchievement;

        // name
        lblName.GetComponent<UILabel>().text = userAchievement.clientAchievementEvent.titleText;

        // description
        lblDescription.GetComponent<UILabel>().text = userAchievement.achievementStage.description;

        // Without a reward item, the amount label keeps its prefab text and only an error is
        // logged; the reward icon below is also skipped.
        if (options.userAchievement.rewardItem != null)
        {
            // amount
            lblAmount.GetComponent<UILabel>().text = "x" + options.userAchievement.rewardItem.amount;
        }
        else
        {
            DebugUtils.LogError("Master data incorrectly set for userAchievement " + userAchievement.clientAchievementEvent.id + " (no reward id set)");
        }

        // progress
        var m = userAchievement.achievement.count > userAchievement.achievementStage.countNextRequirement ? userAchievement.achievementStage.countNextRequirement : userAchievement.achievement.count;
        lblProgress.GetComponent<UILabel>().text = string.Format(LocalizationProxy.instance.GetKey("Achievement.Progress"), m, userAchievement.achievementStage.countNextRequirement);

        // A claimable stage always shows a full bar. Otherwise the rate is the clamped count over
        // the requirement; for example, 3 of 10 gives 0.3.
        var rate = userAchievement.achievementStage.isClaimable ? 1 : m / (float)userAchievement.achievementStage.countNextRequirement;

        var sprite = sprProgress.GetComponent<UISprite>();
        // For example, a first width of 400 with a rate of 0.3 gives 120, and later rows scale
        // from 400, not from their own already narrowed width.
        if (gaugeWidth == 0)gaugeWidth = sprite.width;
        sprite.width = (int)(gaugeWidth * rate);

        var button = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(goPanel, OnClickCollect, goPanel);
        button.useDisableColor = false;

        // 集計受領ボタン状態
        var isActiveButton = userAchievement.achievementStage.isClaimable && options.onClaimPressed != null;
        goCollect.SetActive(isActiveButton);
        button.SetEnable(isActiveButton);

        // マスク状態
        goMask.SetActive(!isActiveButton);

        // item
        if (itemIcon != null) Destroy(itemIcon);

        // The previous icon is destroyed before a new one is created, so re-initialising a row
        // leaves at most one icon; with no reward item the slot stays empty.
        var item = new WidgetCommonItem.Options();
         if (options.userAchievement.rewardItem != null)
        {
            item.itemId = options.userAchievement.rewardItem.id;
            var widgetItem = WidgetCommonItem.Create(goRewardIcon, item);
            itemIcon = widgetItem.gameObject;
            widgetItem.AddDragScrollView();
        }

        // level
        lblLevel.GetComponent<UILabel>().text = string.Format(LocalizationProxy.instance.GetKey("Achievement.Progress"),
                                                              System.Math.Min(userAchievement.achievementStage.level +1, userAchievement.achievementStage.numStages),
                                                              userAchievement.achievementStage.numStages);
    }

    public void OnClickCollect(object param)
    {
        // Does nothing when no callback was given; the button is also disabled in that case.
        if (options.onClaimPressed != null) options.onClaimPressed.Invoke(options.userAchievement);
    }
}
