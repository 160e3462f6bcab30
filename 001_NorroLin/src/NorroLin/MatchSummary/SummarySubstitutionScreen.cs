/*
 * Controls the substitution screen, which shows one of two lazily created WidgetTeamDeck widgets.
 * One is the user's deck, editable in substitute mode; the other is the opponent's deck, read-only
 * with back and next disabled. The static isFirstVisited flag picks the side, with true meaning
 * opponent. The middle button flips the flag and calls Show again. Back discards pending
 * substitutions and next saves the first edited deck. Both then call Hide, which destroys the
 * widgets, restores the background, playback buttons and footer, and runs the callback that Show
 * stored.
 */
using Torravan;

using NorroLin;
using UnityEngine;
using System.Collections.Generic;
using Menu;
using FOX3api;

namespace NorroLin.MatchSummary
{
    public class SummarySubstitutionScreen : MonoBehaviour
    {
        // Teamが他のものに隠れないために必要
        private const int WIDGET_DEPTH = 60;
        WidgetTeamDeck userWidgetTeamDeck;
        WidgetTeamDeck opponentWidgetTeamDeck;
        System.Action m_OnHideCallback;

        /// <summary>
        /// Static, so the chosen side is shared by every instance and outlasts this screen.
        /// </summary>
        public static bool isFirstVisited = false; // ユーザーチームよりもまずは対戦相手チームがみたいです・・・

        public static SummarySubstitutionScreen Create(GameObject go)
        {
            // The component must already be on go; otherwise GetComponent returns null and Init
            // throws.
            var screen = go.GetComponent<SummarySubstitutionScreen>();
            screen.Init();
            return screen;
        }

        void Init()
        {
            // Makes sure substitution data exists before the user widget reads
            // GetPendingDeckChanges.
            SingletonMono<MatchSummaryProxy>.instance.CreateSubstututionsIfNotSet();
        }

        // ローカル側で戻るボタンが押されたら
        // とりあえず保存したりしないでそのまま戻る
        void OnBackButtonPressed(object param)
        {
            // Pending substitutions are reset before Hide, so nothing edited on this visit is
            // kept.
            SingletonMono<MatchSummaryProxy>.instance.ResetPendingSubs();
            Hide();
        }

        // ローカル側で相手と自分のチームを切り替えたいときに呼ばれる
        void OnMiddleButtonPressed(object param)
        {
            // Switching is refused while the widget currently shown has not finished loading. A
            // side whose widget has not been created yet does not block it.
            var oldIsFirstVisited = isFirstVisited;
            if (!oldIsFirstVisited && userWidgetTeamDeck != null && !userWidgetTeamDeck.IsWidgetLoaded)
            {
                return; // データのダウンロードが終わっていない時は切り替え禁止
            }
            if (oldIsFirstVisited && opponentWidgetTeamDeck != null && !opponentWidgetTeamDeck.IsWidgetLoaded)
            {
                return; // 同様に禁止
            }

            // Show rereads the flag, creates the other side's widget on its first visit, and
            // passes on the stored callback so Hide still runs it.
            isFirstVisited = !isFirstVisited;

            Show(m_OnHideCallback);
        }

        // ローカル側で次へボタンが押されたら
        // 変更をローカルに保存
        void OnNextButtonPressed(object param)
        {
            // Only the first deck in the list is saved, together with userWidgetTeamDeck.Decks[1].
            // Next is disabled on the opponent widget, so this comes from the user widget.
            var decks = param as List<DeckChangeInDto>;
            if (decks.Count > 0)
            {
                var deck = decks[0];
                SingletonMono<MatchSummaryProxy>.instance.SavePendingSubs(deck, userWidgetTeamDeck.Decks[1]);
            }

            Hide();
        }

        /// <summary>
        /// Widgets that already exist are reused, so edits survive switching sides until Hide
        /// destroys them.
        /// </summary>
        public void Show(System.Action onHideCallback = null)
        {
            m_OnHideCallback = onHideCallback;

            var isOpponent = isFirstVisited;
            if (isOpponent && opponentWidgetTeamDeck == null)
            {
                CreateWidgetTeamDeck(ref opponentWidgetTeamDeck);
                // On the opponent widget only the middle toggle stays active, so back and next
                // always act on the user side.
                opponentWidgetTeamDeck.widgetCommonFooter.DisableBackNextButtons();
            }
            if (!isOpponent && userWidgetTeamDeck == null)
            {
                CreateWidgetTeamDeck(ref userWidgetTeamDeck);

                // 交代画面を初めて開いて、ユーザーチームより開く場合のみ交代チュートリアルを済ませたことにする
                SingletonMono<TutorialHelper>.instance.ProgressMatchSubTutorial(userWidgetTeamDeck.SubInfoArea);
                // These settings are applied only when the user widget is first created, which can
                // be on a later toggle if the opponent side was shown first. Hide undoes each of
                // them.
                SingletonMono<MenuBG>.instance.SetDepth(WIDGET_DEPTH);

                // Widgetを表示したときに、バックグラウンドの試合時間表示が隠れないように消しておく
                SingletonMono<MatchUIManager>.instance.SetVisiblePlaybackButtons(false);
                SingletonMono<MatchUIManager>.instance.SetVisibleFooter(false, false);
            }

            // 表示非表示切り替え(両チーム用のWidgetを生成した後じゃないと、表示非表示を切り替えられない)
            if (userWidgetTeamDeck != null)
            {
                // Exactly one existing widget ends up active, the one matching isOpponent.
                userWidgetTeamDeck.gameObject.SetActive( isOpponent == false );
            }
            if (opponentWidgetTeamDeck != null)
            {
                opponentWidgetTeamDeck.gameObject.SetActive( isOpponent == true );
            }
        }

        void CreateWidgetTeamDeck(ref WidgetTeamDeck widgetTeamDeck)
        {
            // The side is chosen by the static flag, not by the ref target, so callers must pass
            // the field that matches isFirstVisited, as Show does.
            var options = new WidgetTeamDeck.Options();
            // ユーザーチーム用Widget
            if (isFirstVisited == false)
            {
                options.decks = SingletonMono<MatchSummaryProxy>.instance.GetPendingDeckChanges();
                options.playersByInventoryId = SingletonMono<DeckProxy>.instance.GetLocalPlayersByInvId();
                options.isEditable = true;
                options.isSubstituteMode = true;
                options.backgroundType = PlayerItemEnums.BackgroundTypes.BLUE;
                options.clubName = SingletonMono<UserProxy>.instance.GetLocalClubName();
                options.isDisableFormationButton = SingletonMono<MatchSummaryProxy>.instance.IsFormationChanged;
            }
            // 相手チーム用Widget
            else
            {
                options.decks = SingletonMono<MatchProxy>.instance.GetOpponentDecks();
                options.playersByInventoryId = SingletonMono<MatchProxy>.instance.GetOpponentPlayersByInvId();
                options.isEditable = false;
                options.isSubstituteMode = false;
                options.backgroundType = PlayerItemEnums.BackgroundTypes.RED;
                options.clubName = SingletonMono<MatchProxy>.instance.GetOpponentClubName();
            }
            
            options.backButtonPressed = OnBackButtonPressed;
            // The label names the side the button switches to: the opponent view offers "MyTeam",
            // and the user view offers "OpponentTeam".
            options.middleButtonLabel = isFirstVisited
                ? SingletonMono<LocalizationProxy>.instance.GetKey("MatchSetting.MyTeam")
                : SingletonMono<LocalizationProxy>.instance.GetKey("MatchSetting.OpponentTeam");
            options.middleButtonPressed = OnMiddleButtonPressed;
            options.nextButtonPressed = OnNextButtonPressed;
            options.isDeckSelectable = false; // 交代画面では「交代情報表示」ボタンが１つ増えるので配置が変わる

            // The widget is spawned under this object's "decks" child, which must exist.
            widgetTeamDeck = WidgetTeamDeck.Spawn(gameObject.transform.FindChild("decks"), options);

            widgetTeamDeck.AdjuestDepth(WIDGET_DEPTH);
        }

        void Update()
        {
            // The back key does not close the screen here. It only completes the substitution
            // tutorial if that tutorial is still open.
            if (DetectBackKey.IsBackKey())
            {
                if (!SingletonMono<TutorialProxy>.instance.IsMatchSubstitutionTutorialFinished)
                {
                    SingletonMono<TutorialHelper>.instance.FinishMatchSubTutorial();
                }
            }
        }

        public void Hide()
        {
            // Widgets are destroyed first and the UI is restored afterwards. The callback comes
            // last, so it sees the match UI already restored.
            SafeDestroyWidgetDeck();

            // 試合情報レイヤーを見えなくして、バックグラウンドを消す。
            SingletonMono<MenuBG>.instance.SetDepth(0);
            SingletonMono<MatchUIManager>.instance.SetVisiblePlaybackButtons(true);
            SingletonMono<MatchUIManager>.instance.SetVisibleFooter(true, false);
            SingletonMono<MenuBG>.instance.Hide(false);

            if (m_OnHideCallback != null)
            {
                m_OnHideCallback();
            }
        }

        public bool IsShowing()
        {
            // True if a player detail view is open, or if either deck widget is active in the
            // hierarchy.
            return WidgetPlayerListDetail.IsActive() || (userWidgetTeamDeck != null && userWidgetTeamDeck.gameObject.activeInHierarchy) || (opponentWidgetTeamDeck != null && opponentWidgetTeamDeck.gameObject.activeInHierarchy);
        }

        void SafeDestroyWidgetDeck()
        {
            if (userWidgetTeamDeck != null)
            {
                // The references are set to null so that a later Show creates fresh widgets.
                Object.Destroy(userWidgetTeamDeck.gameObject);
                userWidgetTeamDeck = null;
            }
            if (opponentWidgetTeamDeck != null)
            {
                Object.Destroy(opponentWidgetTeamDeck.gameObject);
                opponentWidgetTeamDeck = null;
            }
        }

        void OnDestroy()
        {
            // 次へ、前へが来て、まだ解析しているかもしれないので、削っちゃだめ
        }
	}
}
