/*
 * Decides whether tutorial navigator messages appear during the advertise and match summary
 * phases, and plays them as click-through sequences. The public Check* methods test tutorial
 * progress and configured conditions. They then either start a navigator sequence or call the
 * completion callback at once. ShowNavigator drives every sequence: a click on the comment closes
 * the navigator and opens the next item, and the completion callback runs after the last item. The
 * summary flows pause the summary while shown and highlight a UI element through one shared static
 * overlay.
 */
using System;
using System.Collections.Generic;
using FOX3api;
using Torravan;

namespace NorroLin
{
public class MatchTutorialManager
{
    /// <summary>
    /// Both summary flows share this. It is created lazily under the summary contents, and
    /// HideOverlay destroys it and clears it so the next use builds a fresh one.
    /// </summary>
    static WidgetTutorialOverlay overlay = null;

    public static bool IsAllTutorialFinished()
    {
        return (IsTutorialFinished() && IsMatchSubstitutionTutorialFinished());
    }

    public static bool IsTutorialFinished()
    {
        return SingletonMono<TutorialProxy>.instance != null && SingletonMono<TutorialProxy>.instance.IsTutorialFinished;
    }

    public static bool IsMatchSubstitutionTutorialFinished()
    {
        return SingletonMono<TutorialProxy>.instance != null && SingletonMono<TutorialProxy>.instance.IsMatchSubstitutionTutorialFinished;
    }

    public static bool IsVisibleTimeoutButton()
    {
        // The timeout button depends only on the main tutorial, not on the substitution tutorial.
        return IsTutorialFinished();
    }

    static void ShowNavigator(System.Collections.ICollection lists, System.Action<int> oneByOneCallback, System.Action completeCallback, int index = 0)
    {
        // The index advances only inside the click callback, so items appear one per click. An
        // empty collection runs completeCallback at once. For two items the order is oneByOne(0),
        // click, oneByOne(1), click, complete.
        if (index < lists.Count)
        {
            Menu.MenuNavi naviMenu = Menu.MenuNavi.instance;
            naviMenu.depth = 76;
            naviMenu.SetOnClickCommentCallback(() =>
                {
                    naviMenu.Close();
                    naviMenu.SetCharaVisible(false);
                    ShowNavigator(lists, oneByOneCallback, completeCallback, index + 1);
                }
            );
            naviMenu.SetCharaVisible(true);
            naviMenu.Open();

            // Fills the item's content into the navigator just opened.
            oneByOneCallback(index);
        }
        else
        {
            if (completeCallback != null)
            {
                completeCallback();
            }
        }
    }

    static void ShowNavigatorByNavigatorDetails(List<ConfigNavigatorDetail> navigatorDetails, System.Action<ConfigNavigatorDetail> oneByOneCallback = null, System.Action completeCallback = null)
    {
        ShowNavigator(
            navigatorDetails,
            (index) =>
            {
                ConfigNavigatorDetail navigatorDetail = navigatorDetails[index];
                Menu.MenuNavi.instance.UpdateFromMatchSummary(navigatorDetail.id);
                if (oneByOneCallback != null)
                {
                    oneByOneCallback(navigatorDetail);
                }
            },
            completeCallback
        );
    }

    static void ShowNavigatorByMessages(List<string> messages, System.Action completeCallback = null)
    {
        ShowNavigator(
            messages,
            (index) =>
            {
                Menu.MenuNavi.instance.SetMessage(messages[index]);
            },
            completeCallback
        );
    }

    public static void CheckNavigatorOnAdvertise(List<int> navigatorDetailIds, System.Action callback = null)
    {
        // A null id list skips the navigator and calls back at once. Tutorial progress is not
        // checked on this path.
        if (navigatorDetailIds != null)
        {
            // ムービー再生中にナビを見せるために再生速度を0倍に
            ChallengeEffect.SetPlaySpeed(0.00f, false);

            List<ConfigNavigatorDetail> navigatorDetails = SingletonMono<NaviProxy>.instance.FindConfigNavigatorDetails(navigatorDetailIds);
            System.Action completeCallbacl = () =>
                {
                    // Restores the default playback speed when the last item is dismissed, before
                    // the caller's callback runs.
                    ChallengeEffect.SetPlaySpeed(JuegoSceneManager.defaultPlaySpeed, false);
                    if (callback != null)
                    {
                        callback();
                    }
                };
            ShowNavigatorByNavigatorDetails(navigatorDetails, null, completeCallbacl);
        }
        else
        {
            if (callback != null)
            {
                callback();
            }
        }
    }

    public static void CheckNavigatorOnSummaryBegin(List<int> navigatorDetailIds, System.Action completeCallback)
    {
        CheckNavigatorOnSummary(navigatorDetailIds, null, true, completeCallback);
    }

    public static void CheckNavigatorOnSummaryTurnStart(List<int> navigatorDetailIds, TurnSummary.TurnData turnData, System.Action completeCallback = null)
    {
        CheckNavigatorOnSummary(navigatorDetailIds, turnData, true, completeCallback);
    }

    public static void CheckNavigatorOnSummaryTurnEnd(List<int> navigatorDetailIds, TurnSummary.TurnData turnData, System.Action completeCallback = null)
    {
        CheckNavigatorOnSummary(navigatorDetailIds, turnData, false, completeCallback);
    }

    static bool IsMatchCondition(int detailId, long value)
    {
        ConfigNavigatorDetail navigatorDetail = SingletonMono<NaviProxy>.instance.FindConfigNavigatorDetail(detailId);
        // A detail that cannot be found, or that has no conditions, never matches.
        if (navigatorDetail == null || navigatorDetail.conditionIds == null || navigatorDetail.conditionIds.Count == 0)
        {
            return false;
        }

        foreach (int conditionId in navigatorDetail.conditionIds)
        {
            ConfigNaviCondition naviCondition = SingletonMono<NaviProxy>.instance.FindConfigNaviCondition(conditionId);
            if (naviCondition == null)
            {
                return false;
            }

            // Each condition must be a DEBUG_TUTORIAL_STRONG EQUAL test whose first value equals
            // the requested value. Any other type or operator fails the detail.
            if (!(naviCondition.condition == ConfigNaviConditionType.DEBUG_TUTORIAL_STRONG && naviCondition.operatorType == ConfigNaviOperatorType.EQUAL && naviCondition.values[0] == value))
            {
                return false;
            }
        }

        return true;
    }

    static bool IsMatchConditions(List<int> navigatorDetailIds, bool shouldTurnStart)
    {
        // Turn start checks for value 0 and turn end for value 1. Every id must match, so an empty
        // list matches.
        long value = shouldTurnStart ? 0 : 1;

        for (int i = 0, length = navigatorDetailIds.Count; i < length; i++)
        {
            if (!IsMatchCondition(navigatorDetailIds[i], value))
            {
                return false;
            }
        }

        return true;
    }

    static void CheckNavigatorOnSummary(List<int> navigatorDetailIds, TurnSummary.TurnData turnData, bool shouldTurnStart, System.Action completeCallback = null)
    {
        // Two exclusive branches. Before the main tutorial is finished, configured details may
        // run. After it, the substitution tutorial may run until that one is finished too. Any
        // case that shows nothing falls through to completeCallback.
        if (!IsTutorialFinished())
        {
            if (navigatorDetailIds != null)
            {
                bool isMatch = IsMatchConditions(navigatorDetailIds, shouldTurnStart);
                if (isMatch)
                {
                    List<ConfigNavigatorDetail> navigatorDetails = SingletonMono<NaviProxy>.instance.FindConfigNavigatorDetails(navigatorDetailIds);
                    ShowSummaryTutorialNavigator(navigatorDetails, completeCallback);
                    return;
                }
            }
        }
        else if (!IsMatchSubstitutionTutorialFinished())
        {
            // Fires only at turn end and only with turn data. Begin passes null turnData, so it
            // never triggers this.
            if (turnData != null && !shouldTurnStart)
            {
                foreach (KeyValuePair<int, TurnSummary.PlayerInfo> kv in turnData.playerInfo[MatchDef.TeamSide.Player])
                {
                    // The first player-side player at 60 percent stamina or lower triggers it: 60
                    // does, 61 does not.
                    if (kv.Value.staminaPercentage <= 60)
                    {
                        ShowMatchSubstitutionTutorial(navigatorDetailIds, completeCallback);
                        return;
                    }
                }
            }
        }

        if (completeCallback != null) { completeCallback(); }
    }

    static void ShowSummaryTutorialNavigator(List<ConfigNavigatorDetail> navigatorDetails, System.Action completeCallback)
    {
        UnityEngine.Transform uiRoot = SingletonMono<NorroLin.MatchSummary.MatchSummaryUIManager>.instance.Contents;
        UIWidget gaugeWidget = SingletonMono<NorroLin.MatchSummary.JuegoChanceGaugeManager>.instance.ChanceGauge.GetComponent<UIWidget>();

        // The summary stays paused for the whole sequence; the completion lambda unpauses it.
        SingletonMono<NorroLin.MatchSummary.MatchSummaryManager>.instance.SetPause(true, true);

        ShowNavigatorByNavigatorDetails(
            navigatorDetails,
            (ConfigNavigatorDetail navigatorDetail) =>
            {
                ConfigNaviEffectTarget effectTarget = navigatorDetail.effectTarget;
                switch (effectTarget)
                {
                    // Only PROSPECT details draw a box around the chance gauge. Other targets
                    // leave the overlay as the previous item left it.
                    case ConfigNaviEffectTarget.PROSPECT:
                        {
                            if (overlay == null)
                            {
                                overlay = WidgetTutorialOverlay.GetOrCreate(uiRoot.gameObject);
                            }
                            overlay.HideAll();
                            overlay.ShowBox(new WidgetTutorialOverlay.BoxOptions { boxArea = gaugeWidget });
                        }
                        break;
                }
            },
            () =>
            {
                // The overlay is removed before the summary is unpaused and before the caller's
                // callback.
                HideOverlay();
                SingletonMono<NorroLin.MatchSummary.MatchSummaryManager>.instance.SetPause(false, true);

                if (completeCallback != null) { completeCallback(); }
            }
        );
    }

    static void ShowMatchSubstitutionTutorial(List<int> navigatorDetailIds, System.Action completeCallback)
    {
        List<string> messages = new List<string>
        {
            SingletonMono<LocalizationProxy>.instance.GetKey("TutorialNavi.NAVI_M1"),
            SingletonMono<LocalizationProxy>.instance.GetKey("TutorialNavi.NAVI_M2")
        };

        UnityEngine.Transform uiRoot = SingletonMono<NorroLin.MatchSummary.MatchSummaryUIManager>.instance.Contents;
        UIWidget juegoTimeoutWidget = SingletonMono<NorroLin.MatchSummary.MatchSummaryUIManager>.instance.JuegoTimeout.GetComponent<UIWidget>();

        SingletonMono<NorroLin.MatchSummary.MatchSummaryManager>.instance.SetPause(true, true);

        ShowNavigatorByMessages(
            messages,
            () =>
            {
                // After both messages, the timeout button is highlighted and completeCallback
                // runs. This path neither removes the overlay nor calls SetPause(false, ...).
                if (overlay == null)
                {
                    overlay = WidgetTutorialOverlay.GetOrCreate(uiRoot.gameObject);
                }
                overlay.HideAll();
                overlay.ShowOverlay(new WidgetTutorialOverlay.OverlayOptions
                    {
                        highlightArea = juegoTimeoutWidget,
                        scaleX = 1,
                        scaleY = 1
                    }
                );

                if (completeCallback != null) { completeCallback(); }
            }
        );
    }

    static void HideOverlay()
    {
        if (overlay != null)
        {
            UnityEngine.Object.Destroy(overlay.gameObject);
            overlay = null;
        }
    }
}
}
