/*
 * A singleton that fronts the match screen's UI for the rest of the match code. Each widget is
 * created the first time its property is read, then cached: advertise, player list, footer, coach,
 * player information, match-up popup, goal and score animations. Most are placed under the current
 * scene's UI root, while the goal and score animations go under the scene object. Init plays the
 * coach, score, goal and unlock animations once at zero scale, then starts the advertise
 * pre-download. IsInit turns true only when that download calls back. The player information panel
 * and the match-up popup share the screen, so showing one hides the other, and hiding the panel
 * restores the popup.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace NorroLin
{
    public class MatchUIManager : Torravan.SingletonMono< MatchUIManager >
    {
        /// <summary>
        /// Backing field for the lazily created Advertise property below. The other widget fields
        /// follow the same pattern.
        /// </summary>
        MatchAdvertise.MatchAdvertise m_Advertise;

        /// <summary>
        /// Created on first read under the UI root of whatever scene is current at that moment.
        /// Unity's == treats a destroyed object as null, so after the widget is destroyed, the next
        /// read creates a new one.
        /// </summary>
        MatchAdvertise.MatchAdvertise Advertise
        {
            get
            {
                if (m_Advertise == null)
                {
                    m_Advertise = MatchAdvertise.MatchAdvertise.Create(Torravan.SceneManager.instance.GetNowSceneUI());
                }

                return m_Advertise;
            }
        }

        MatchPlayerList m_PlayerList;

        MatchPlayerList PlayerList
        {
            get
            {
                if (m_PlayerList == null)
                {
                    // The player list is reused for both teams. ShowPlayerList shows it twice in a
                    // row with different data.
                    m_PlayerList = MatchPlayerList.Create(Torravan.SceneManager.instance.GetNowSceneUI());
                }

                return m_PlayerList;
            }
        }

        Transform m_Playback;

        /// <summary>
        /// Unlike the other widgets, this is found by the child name "Playback" under the UI root
        /// rather than created. If no such child exists, it stays null and is searched for again on
        /// every read.
        /// </summary>
        Transform Playback
        {
            get
            {
                if (m_Playback == null)
                {
                    m_Playback = Torravan.SceneManager.instance.GetNowSceneUI().transform.FindChild("Playback");
                }

                return m_Playback;
            }
        }

        MatchFooter m_Footer;

        /// <summary>
        /// Public so other match code can drive the footer directly. The wrappers below only
        /// forward to it.
        /// </summary>
        public MatchFooter Footer
        {
            get
            {
                if (m_Footer == null)
                {
                    m_Footer = MatchFooter.Create(Torravan.SceneManager.instance.GetNowSceneUI());
                }

                return m_Footer;
            }
        }

        MatchKadaiCoach m_Kadai;

        MatchKadaiCoach Kadai
        {
            get
            {
                if (m_Kadai == null)
                {
                    m_Kadai = MatchKadaiCoach.Create(Torravan.SceneManager.instance.GetNowSceneUI());
                }

                return m_Kadai;
            }
        }

        MatchPlayerInformation m_PlayerInformation;

        MatchPlayerInformation PlayerInformation
        {
            get
            {
                if (m_PlayerInformation == null)
                {
                    m_PlayerInformation = MatchPlayerInformation.Create(Torravan.SceneManager.instance.GetNowSceneUI());
                }

                return m_PlayerInformation;
            }
        }

        MatchMatchUpPlayersName m_MatchUpPlayersName;

        MatchMatchUpPlayersName MatchUpPlayersName
        {
            get
            {
                if (m_MatchUpPlayersName == null)
                {
                    // Creating the popup runs its Init, so it starts hidden until
                    // ShowMatchUpPlayersName gives it names.
                    m_MatchUpPlayersName = MatchMatchUpPlayersName.Create(Torravan.SceneManager.instance.GetNowSceneUI());
                }

                return m_MatchUpPlayersName;
            }
        }

        MatchGoalAnimation m_GoalAnimation;

        MatchGoalAnimation GoalAnimation
        {
            get
            {
                if (m_GoalAnimation == null)
                {
                    // The goal and score animations hang under the scene object, not under the UI
                    // root like the other widgets.
                    m_GoalAnimation = MatchGoalAnimation.Create(Torravan.SceneManager.instance.GetNowSceneGameObject());
                }

                return m_GoalAnimation;
            }
        }

        MatchScoreAnimation m_ScoreAnimation;

        MatchScoreAnimation ScoreAnimation
        {
            get
            {
                if (m_ScoreAnimation == null)
                {
                    m_ScoreAnimation = MatchScoreAnimation.Create(Torravan.SceneManager.instance.GetNowSceneGameObject());
                }

                return m_ScoreAnimation;
            }
        }

        Transform m_KadaiIconsRoot;

        public Transform KadaiIconsRoot
        {
            get
            {
                if (m_KadaiIconsRoot == null)
                {
                    // Found by the child name "KadaiIcons" under the UI root. Nothing is created
                    // if the child is missing.
                    m_KadaiIconsRoot = Torravan.SceneManager.instance.GetNowSceneUI().transform.FindChild("KadaiIcons");
                }

                return m_KadaiIconsRoot;
            }
        }

        /// <summary>
        /// Stays false until the advertise pre-download reports back. Callers can poll it to know
        /// when the UI is ready.
        /// </summary>
        public bool IsInit { get; private set; }

        //-------------------------------------------------------------------

        public void Init()
        {
            // Each pre-render call reads its widget's property first, which creates the widget. It
            // then plays it once at zero scale and restores scale one when the animation ends.
            KadaiCoachManagerPreRender();
            ShowScorePreRender();
            ShowGoalPreRender();
            ShowKadaiUnlockPreRender();

            // IsInit is set only inside this callback. If PreDownload never calls back, IsInit
            // stays false.
            Advertise.PreDownload(() => { IsInit = true; });
        }

        //-------------------------------------------------------------------

        /// <summary>
        /// JuegoDebugのUIを表示非表示する
        /// 以前は専用ビルド時は表示されていたが現在ではリリースビルドでは専用フィルターの入ったビルドでも表示されないようにしたため
        /// 個別にフラグで管理必要が遭う
        /// </summary>
        /// <param name="visible"></param>
        public void SetVisibleJuegoDebugUI(bool visible)
        {
            GameObject root = Torravan.SceneManager.instance.GetNowSceneUI();
            // Looks up "PlayTime" on every call. A missing child throws when SetActive is called
            // on it.
            root.transform.FindChild("PlayTime").gameObject.SetActive(visible);
        }

        //-------------------------------------------------------------------

        public void ShowAdvertise(string homeName, string awayName, Action callback)
        {
            Advertise.Show(homeName, awayName, callback);
        }

        public void HideAdvertise()
        {
            Advertise.Hide();
        }

        //-------------------------------------------------------------------

        public void ShowPlayerList(string homeName, string awayName, Dictionary<MatchDef.TeamSide, Dictionary<int, MatchPlayerData>> players, Action callback)
        {
            // The home list uses the local user's division id and chosen deck. The away list uses
            // the selected opponent's division id and deck.
            int influenceReputationId  = UserProxy.instance.GetLocalDivisionId();
            FOX3api.Deck chosenDeck = MatchProxy.instance.GetChosenDeck();

            FOX3api.PublicUser selectOpponent = MatchProxy.instance.GetSelectOpponent();
            int opponentDivisionId = selectOpponent.divisionId;
            FOX3api.Deck opponentDeck = MatchProxy.instance.GetOpponentDeck();

            // The lists run in sequence. Home is shown first, its completion shows Away, and
            // Away's completion hides the list and then calls callback. players must hold both
            // TeamSide.Player and TeamSide.Opponent, or the dictionary indexer throws
            // KeyNotFoundException.
            PlayerList.Show(MatchDef.Side.Home, influenceReputationId, homeName, chosenDeck, players[MatchDef.TeamSide.Player], () =>
            {
                PlayerList.Show(MatchDef.Side.Away, opponentDivisionId, awayName, opponentDeck, players[MatchDef.TeamSide.Opponent], () =>
                {
                    PlayerList.Hide();

                    if (callback != null) { callback(); }
                });
            });
        }

        public void HidePlayerList()
        {
            PlayerList.Hide();
        }

        //-------------------------------------------------------------------

        /// <summary>
        /// プレイバック駆動用のボタンの表示/非表示切り替え
        /// </summary>
        /// <param name="visible"></param>
        public void SetVisiblePlaybackButtons(bool visible)
        {
            Playback.gameObject.SetActive(visible);
        }

        //-------------------------------------------------------------------

        public void InitMatchFooter(string userName, int userDivisionId, string opponentName, int opponentDivisionId)
        {
            Footer.SetTeam(userName, userDivisionId, opponentName, opponentDivisionId);
        }

        public void SetVisibleFooter(bool visible, bool animated = false)
        {
            // When the summary screen's UI manager exists, its footer gets the same visibility and
            // animation flag, so both footers move together.
            if (Torravan.SingletonMono<MatchSummary.MatchSummaryUIManager>.instance != null)
            {
                Torravan.SingletonMono<MatchSummary.MatchSummaryUIManager>.instance.SetVisibleFooter(visible, animated);
            }
            
            Footer.SetVisible(visible, animated);
        }

        public void SetScore(int home, int away)
        {
            Footer.SetScore(home, away);
        }

        /// <summary>
        /// willUpdate is passed through to the footer unchanged. ContinueTime and StopTime below
        /// also only forward.
        /// </summary>
        public void SetTime(MatchDef.MatchPeriod period, MatchTime time, bool willUpdate = false)
        {
            Footer.SetTime(period, time, willUpdate);
        }

        public void ContinueTime()
        {
            Footer.ContinueTime();
        }

        public void StopTime()
        {
            Footer.StopTime();
        }

        //-------------------------------------------------------------------

        public void ShowPlayerInformation(MatchDef.Side side, GameObject targetPlayer, string playerName, FOX3api.Player player, List<int> kadaiIds, int progressKadaiId=-1)
        {
            // プレイヤー情報
            PlayerInformation.SetTargetPlayer(side, targetPlayer, playerName, player, kadaiIds, progressKadaiId, () =>
            {
                // Runs when the information panel calls back, and turns the match-up popup's root
                // back on. Each half returns in the state it was last left in.
                MatchUpPlayersName.SetVisible(true);
            });

            // マッチポップ選手名の表示は一旦非表示
            MatchUpPlayersName.SetVisible(false);
        }

        /// <summary>
        /// Reading PlayerInformation creates the panel if it does not exist yet, so this never
        /// returns a destroyed instance.
        /// </summary>
        public MatchPlayerInformation GetMatchPlayerInformation()
        {
            return PlayerInformation;
        }

        public void HidePlayerInformation()
        {
            // The popup's root comes back with the halves it had before the panel was shown.
            PlayerInformation.Hide();

            // マッチポップ
            MatchUpPlayersName.SetVisible(true);
        }


        /// <summary>
        /// The defender is always placed on the side opposite the ball holder, via GetOtherSide. If
        /// defenderPlayerName is null, the defender half is not touched. An empty string instead
        /// hides that half.
        /// </summary>
        public void ShowMatchUpPlayersName(MatchDef.Side side, string ballHolderPlayerName, string defenderPlayerName = null)
        {
            // ボールホルダーのマッチポップ表示
            MatchUpPlayersName.ShowBallHolderPlayer(side, ballHolderPlayerName);
            
            // ディフェンダー側のマッチポップ　ディフェンダー無しで呼び出すものもあるので、その場合は非表示のまま
            if (defenderPlayerName != null)
            {
                // ディフェンダーのマッチポップ表示
                MatchUpPlayersName.ShowDefenderPlayer(MatchDef.GetOtherSide(side), defenderPlayerName);
            }
            
            // プレイヤー情報は非表示にしておく
            PlayerInformation.Hide();
        }

        public void HideMatchUpDefenderName()
        {
            // Hides only the defender half. The root and the ball holder half stay as they are.
            MatchUpPlayersName.SetVisibleDefenderPlayer(false);
        }

        public void HideAllPlayerInformation()
        {
            PlayerInformation.Hide();
            // Hides the root only, so the next SetVisible(true) or HidePlayerInformation restores
            // the halves as they were.
            MatchUpPlayersName.SetVisible(false);
        }

        //-------------------------------------------------------------------

        public void SetSubstitutionPlayers(Dictionary<int, int> players)
        {
            // Only the dictionary keys reach the footer, and the values are ignored. A null
            // dictionary gives the footer an empty list.
            List<int> substitutionPlayers = new List<int>();
            if (players != null)
            {
                foreach (KeyValuePair<int, int> player in players)
                {
                    substitutionPlayers.Add(player.Key);
                }
            }

            Footer.SetSubstitutionMembers(substitutionPlayers);
        }

        //-------------------------------------------------------------------

        public void KadaiCoachManagerPreRender()
        {
            Kadai.PreRender();    
        }

        public void ShowJuegoKadaiDrop(int kadaiId, Transform effectTo, float delay = 0.0f, Action effectCallback = null, Action appearancedCallback = null, bool isAutoHide = true, Action beginHideCallback = null, Action fullCompleteCallback = null)
        {
            // The Juego and Summary variants differ only in the third argument to ShowDrop: true
            // for Juego, false for Summary. The same holds for the completion pair below.
            Kadai.ShowDrop(kadaiId, effectTo, true, delay, effectCallback, appearancedCallback, isAutoHide, beginHideCallback, fullCompleteCallback);
        }

        public void ShowSummaryKadaiDrop(int kadaiId, Transform effectTo, float delay = 0.0f, Action effectCallback = null, Action appearancedCallback = null, bool isAutoHide = true, Action beginHideCallback = null, Action fullCompleteCallback = null)
        {
            Kadai.ShowDrop(kadaiId, effectTo, false, delay, effectCallback, appearancedCallback, isAutoHide, beginHideCallback, fullCompleteCallback);
        }

        public void ShowJuegoKadaiComplete(int kadaiId, KadaiItem.ShowType showType, Transform effectfrom, float delay = 0.0f, Action appearancedCallback = null, bool isAutoHide = true, Action beginHideCallback = null, Action fullCompleteCallback = null)
        {
            Kadai.ShowCompletion(kadaiId, showType, effectfrom, true, delay, appearancedCallback, isAutoHide, beginHideCallback, fullCompleteCallback);
        }

        public void ShowSummaryKadaiComplete(int kadaiId, KadaiItem.ShowType showType, Transform effectfrom, float delay = 0.0f, Action appearancedCallback = null, bool isAutoHide = true, Action beginHideCallback = null, Action fullCompleteCallback = null)
        {
            Kadai.ShowCompletion(kadaiId, showType, effectfrom, false, delay, appearancedCallback, isAutoHide, beginHideCallback, fullCompleteCallback);
        }

        public void HideKadaiCoach(bool isForce = false)
        {
            // isForce is passed through unchanged.
            Kadai.Hide(isForce);    
        }

        public bool IsActiveKadaiCoach()
        {
            // activeInHierarchy is also false when any parent is inactive, not just when the coach
            // object itself is off.
            return Kadai.gameObject.activeInHierarchy;
        }

        //-------------------------------------------------------------------

        void ShowKadaiUnlockPreRender()
        {
            // 課題パネルオープンのアニメを再生
            KadaiItemUnlockAnimation animation = KadaiItem.CreateUnlockAnimation(null);
            // A throwaway unlock animation with no parent, played at zero scale. On completion its
            // scale is restored and the object is destroyed, so nothing is kept.
            animation.transform.localScale = Vector3.zero;
            animation.Animate(() =>
            {
                animation.transform.localScale = Vector3.one;

                Torravan.GameObjectHelper.SafeDestroy(animation.gameObject);
            });
        }

        //-------------------------------------------------------------------

        public void ShowGoalPreRender()
        {
            GoalAnimation.transform.localScale = Vector3.zero;
            // Passing isPreRender true skips the flash effect, so the only trace of this run is
            // the zero-scale goal animation.
            ShowGoal(0.0f, () =>
            {
                GoalAnimation.transform.localScale = Vector3.one;
            }, true);
        }

        public void ShowScorePreRender()
        {
            ScoreAnimation.transform.localScale = Vector3.zero;
            // Plays with a placeholder 1–0 Home score. isPreRender true skips the footer update,
            // so the real score shown in the footer is not overwritten.
            ShowScore(MatchDef.Side.Home, 1, 0, 0.0f, () =>
            {
                ScoreAnimation.transform.localScale = Vector3.one;
            }, true);
        }

        public void ShowGoal(float waitSeconds, Action callback, bool isPreRender = false)
        {
            // The lighting type is read from MatchWork on every call, so it follows whatever the
            // current match has set.
            StadiumLightingType stadiumLightingType = MatchWork.instance.stdaiumLightingType;
            GoalAnimation.Show(waitSeconds, stadiumLightingType, callback);

            if (isPreRender == false)
            {
                GameObject uiRoot = Torravan.SceneManager.instance.GetNowSceneUI();
                // A new flash effect is created under the UI root for each real goal.
                MatchGoalFlashEffects effect = MatchGoalFlashEffects.Create(uiRoot);
                effect.PlayAnimation();
            }
        }

        public void ShowScore(MatchDef.Side scoreSide, int home, int away, float waitSeconds, Action callback, bool isPreRender = false)
        {
            if (isPreRender == false)
            {
                // The footer score changes before the score animation starts, not when it
                // finishes.
                Footer.SetScore(home, away);
            }

            StadiumLightingType stadiumLightingType = MatchWork.instance.stdaiumLightingType;
            ScoreAnimation.Show(scoreSide, home, away, waitSeconds, stadiumLightingType, callback);
        }

        //-------------------------------------------------------------------

        HalftimeTelop m_HalftimeTelop;

        public void ShowHalfTime(int homeScore, int awayScore)
        {
            // Each call creates a new telop and overwrites the field, so HideHalfTime reaches only
            // the most recent one.
            m_HalftimeTelop = HalftimeTelop.Create(Torravan.SceneManager.instance.GetNowSceneUI());
            m_HalftimeTelop.Show(homeScore, awayScore);
        }

        public void HideHalfTime()
        {
            // Before any ShowHalfTime call the field is null, and this does nothing.
            if (m_HalftimeTelop != null)
            {
                m_HalftimeTelop.Hide();
            }
        }
    }
}
