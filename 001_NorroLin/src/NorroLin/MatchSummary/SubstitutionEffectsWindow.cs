/*
 * Shows an animated summary of substitutions for both teams. It is built from a prefab, and each
 * panel is filled with player-pair items, one per substitution. ShowPlayers fills both grids and
 * starts a coroutine sequence. The user window opens and its pairs appear one after another, then
 * the opponent window does the same. Next the change animations play, and after a delay both
 * windows close, the callback runs and the object is destroyed. Animator speeds and the closing
 * delay follow the scene's playback speed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Torravan;

using FOX3api;

namespace NorroLin.MatchSummary
{
    public class SubstitutionEffectsWindow : MonoBehaviour
    {
        /// <summary>
        /// These must match Animator state names, because IsFinishedAnimation checks the current
        /// state by name.
        /// </summary>
        const string StateNameWindowOpen         = "WindowOpen";
        const string StateNameWindowCloseUser    = "WindowClose_User";
        const string StateNameWindowCloseOpponent = "WindowClose_Opponent";

        /// <summary>
        /// Loaded by Init, so the window has to come from Create before AddPlayer can build pairs.
        /// </summary>
        GameObject m_PlayerPairPrefab;
        [SerializeField] Animator m_UserWindowAnimator;
        [SerializeField] UILabel m_UserTeamName;
        [SerializeField] UILabel m_UserPlayersNoneLabel;
        [SerializeField] UIGrid m_UserPlayers;
        [SerializeField] Animator m_OpponentWindowAnimator;
        [SerializeField] UILabel m_OpponentTeamName;
        [SerializeField] UILabel m_OpponentPlayersNoneLabel;
        [SerializeField] UIGrid m_OpponentPlayers;
        /// <summary>
        /// Delays between starting successive pairs, and the pause before closing. Reset supplies
        /// the defaults 0.04, 0.5 and 2.0 s.
        /// </summary>
        [SerializeField] float m_PairsShowingWaitTime;
        [SerializeField] float m_PairsChangingWaitTime;
        [SerializeField] float m_ClosingWaitTime;

        /// <summary>
        /// ShowPlayers fills these lists. The coroutine reads their counts to choose between
        /// animating pairs and showing the "none" label.
        /// </summary>
        List<SubstitutionEffectsPlayersPair> m_UserPlayersPairs     = new List<SubstitutionEffectsPlayersPair>();
        List<SubstitutionEffectsPlayersPair> m_OpponentPlayersPairs = new List<SubstitutionEffectsPlayersPair>();

        public static SubstitutionEffectsWindow Create(GameObject parent)
        {
            // AddChild instantiates the prefab under parent. The prefab must already carry this
            // component, or GetComponent returns null and Init throws.
            GameObject windowPrefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneNorroLin/MatchSummary/Substitution/SubstitutionEffectsWindow.prefab");
            GameObject go = NGUITools.AddChild(parent, windowPrefab);
            SubstitutionEffectsWindow window = go.GetComponent<SubstitutionEffectsWindow>();
            window.Init();
            return window;
        }

        void Init()
        {
            m_PlayerPairPrefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneNorroLin/MatchSummary/Substitution/SubstitutionEffectsPlayersPair.prefab");
        }

		/// <summary>
		/// Unity calls Reset in the editor when the component is added or reset. It wires the
		/// fields by fixed child paths; a missing child makes FindChild return null, and the next
		/// call throws.
		/// </summary>
		void Reset()
		{
		    Transform rootTransform = transform;

            Transform userWindow = rootTransform.FindChild("User");
            Transform userWindowWrap = userWindow.FindChild("WindowWrap");
            m_UserWindowAnimator        = userWindow.GetComponent<Animator>();
            m_UserTeamName              = userWindowWrap.FindChild("TeamName").GetComponent<UILabel>();
            m_UserPlayersNoneLabel      = userWindowWrap.FindChild("NoneLabel").GetComponent<UILabel>();
            m_UserPlayers               = userWindowWrap.FindChild("Players").GetComponent<UIGrid>();

            Transform opponentWindow        = rootTransform.FindChild("Opponent");
            Transform opponentWindowWrap = opponentWindow.FindChild("WindowWrap");
		    m_OpponentWindowAnimator    = opponentWindow.GetComponent<Animator>();
		    m_OpponentTeamName          = opponentWindowWrap.FindChild("TeamName").GetComponent<UILabel>();
            m_OpponentPlayersNoneLabel  = opponentWindowWrap.FindChild("NoneLabel").GetComponent<UILabel>();
            m_OpponentPlayers           = opponentWindowWrap.FindChild("Players").GetComponent<UIGrid>();
            m_PairsShowingWaitTime = 0.04f;
            m_PairsChangingWaitTime = 0.5f;
            m_ClosingWaitTime = 2.0f;
		}

		public void ShowPlayers(
            string userTeamName, string opponentTeamName, Dictionary<int, int> userPlayers, List<OpponentSub> opponentPlayers, Action callback)
        {
            // The object is activated before StartCoroutine at the end of this method, since Unity
            // cannot start a coroutine on an inactive object.
            gameObject.SetActive(true);

            SetTeamName(MatchDef.TeamSide.Player, userTeamName);
            // The none labels stay hidden until the coroutine finds an empty pair list.
            m_UserPlayersNoneLabel.gameObject.SetActive(false);
            if (userPlayers != null)
            {
                // For the user team each key is passed as the incoming player's inventory id and
                // each value as the outgoing one.
                foreach (KeyValuePair<int, int> playerInfo in userPlayers)
                {
                    SubstitutionEffectsPlayersPair playersPair = AddPlayer(MatchDef.TeamSide.Player, m_UserPlayers.gameObject, playerInfo.Key, playerInfo.Value);
                    m_UserPlayersPairs.Add(playersPair);
                }
            }
            // Reposition lays out the grid after all of the pair children have been added.
            m_UserPlayers.Reposition();

            SetTeamName(MatchDef.TeamSide.Opponent, opponentTeamName);
            m_OpponentPlayersNoneLabel.gameObject.SetActive(false);
            if (opponentPlayers != null)
            {
                int count = opponentPlayers.Count;
                for (int i = 0; i < count; i++)
                {
                    OpponentSub opponentSub = opponentPlayers[i];
                    SubstitutionEffectsPlayersPair playerPair = AddPlayer(MatchDef.TeamSide.Opponent, m_OpponentPlayers.gameObject, opponentSub.inInvId, opponentSub.outInvId);
                    m_OpponentPlayersPairs.Add(playerPair);
                }
            }
            m_OpponentPlayers.Reposition();

            StartCoroutine(PlayAnimation(callback));
        }

        private void SetTeamName(MatchDef.TeamSide side, string teamName)
        {
            switch (side)
            {
                case MatchDef.TeamSide.Player:
                    m_UserTeamName.text = teamName;
                    break;
                case MatchDef.TeamSide.Opponent:
                    m_OpponentTeamName.text = teamName;
                    break;
            }
        }

        private SubstitutionEffectsPlayersPair AddPlayer(MatchDef.TeamSide side, GameObject parent, int inPlayerInvId, int outPlayerInvId)
        {
            SubstitutionEffectsPlayersPair playerPair = SubstitutionEffectsPlayersPair.Create(parent, m_PlayerPairPrefab);
            playerPair.SetPlayers(side, inPlayerInvId, outPlayerInvId);
            return playerPair;
        }

        /// <summary>
        /// The user window opens first and the opponent window second, each waiting for its open
        /// animation and staggered pair reveal. Both close only after the change phase and the
        /// closing delay.
        /// </summary>
        private IEnumerator PlayAnimation(Action callback)
        {
            // User
            yield return StartCoroutine(PlayAnimation(m_UserWindowAnimator, StateNameWindowOpen));
            if (0 < m_UserPlayersPairs.Count)
            {
                yield return StartCoroutine(PlayPlayersPairsAnimation(m_UserPlayersPairs, "PlayerOpen", m_PairsShowingWaitTime));
            }
            else
            {
                m_UserPlayersNoneLabel.gameObject.SetActive(true);
            }

            // Opponent
            yield return StartCoroutine(PlayAnimation(m_OpponentWindowAnimator, StateNameWindowOpen));
            if (0 < m_OpponentPlayersPairs.Count)
            {
                yield return StartCoroutine(PlayPlayersPairsAnimation(m_OpponentPlayersPairs, "PlayerOpen", m_PairsShowingWaitTime));
            }
            else
            {
                m_OpponentPlayersNoneLabel.gameObject.SetActive(true);
            }

            // Animation
            if (0 < m_UserPlayersPairs.Count)
            {
                // Not awaited, so the user pairs' change animations run alongside the opponent's.
                // The sequence waits only on the opponent's last pair; if the opponent has no
                // pairs, it goes straight to the closing delay.
                StartCoroutine(PlayPlayersPairsAnimation(m_UserPlayersPairs, "PlayerChange", m_PairsChangingWaitTime, false));
            }
            if (0 < m_OpponentPlayersPairs.Count)
            {
                yield return StartCoroutine(PlayPlayersPairsAnimation(m_OpponentPlayersPairs, "PlayerChange", m_PairsChangingWaitTime, true));
            }

            // Closing animation
            float playBackSpeed = SingletonMono<JuegoSceneManager>.instance.speedPlayback;
            // The delay shrinks as playback speeds up: 2.0 s at speed 2 waits 1 s.
            yield return new WaitForSeconds(m_ClosingWaitTime / playBackSpeed);
            // The user close is not awaited. Only the opponent's close gates the callback and
            // Hide.
            StartCoroutine(PlayAnimation(m_UserWindowAnimator, StateNameWindowCloseUser, false));
            yield return StartCoroutine(PlayAnimation(m_OpponentWindowAnimator, StateNameWindowCloseOpponent));

            if (callback != null)
            {
                callback();
            }
            Hide();
        }

        /// <summary>
        /// Rebind resets the Animator, and Play restarts the state on layer 0 from normalized time
        /// 0. The speed is applied again every polled frame, so a change in playback speed takes
        /// effect partway through.
        /// </summary>
        private IEnumerator PlayAnimation(Animator animator, string stateName, bool willWait = true)
        {
            animator.Rebind();
            ChangeAnimatorSpeed(animator);
            animator.Play(stateName, 0, 0f);
            if (willWait)
            {
                while (!IsFinishedAnimation(animator, stateName))
                {
                    yield return new WaitForEndOfFrame();
                    ChangeAnimatorSpeed(animator);
                }
            }
        }

        /// <summary>
        /// Pairs start in list order, with tempoTime waited after each one, including the last;
        /// this wait is not scaled by playback speed. Five pairs at 0.04 s take 0.2 s before the
        /// finish check.
        /// </summary>
        private IEnumerator PlayPlayersPairsAnimation(List<SubstitutionEffectsPlayersPair> pairs, string stateName, float tempoTime, bool willWait = true)
        {
            foreach (SubstitutionEffectsPlayersPair pair in pairs)
            {
                pair.PlayAnimation(stateName);
                yield return new WaitForSeconds(tempoTime);
            }

            if (willWait)
            {
                // Requires a non-empty list, since an empty one gives index -1. Every caller
                // checks Count > 0 first. Only the last pair is watched, as the one that started
                // latest.
                int lastIndex = pairs.Count - 1;
                while (!pairs[lastIndex].IsFinishedAnimation())
                {
                    yield return new WaitForEndOfFrame();
                }
            }
        }

        private bool IsFinishedAnimation(Animator animator, string stateName)
        {
            AnimatorStateInfo animatorInfo = animator.GetCurrentAnimatorStateInfo(0);
            // The state name is checked as well as normalizedTime ≥ 1, so a previous state that
            // has already run to its end does not count as finished.
            return 1f <= animatorInfo.normalizedTime && animatorInfo.IsName(stateName);
        }

        private void ChangeAnimatorSpeed(Animator animator)
        {
            // GameSpeed
            var speedPlayback = SingletonMono<JuegoSceneManager>.instance.speedPlayback;
            animator.speed = speedPlayback;
        }

        /// <summary>
        /// The window is deactivated at once, before Destroy removes the object at the end of the
        /// frame.
        /// </summary>
        private void Hide()
        {
            gameObject.SetActive(false);
            Destroy(gameObject);
        }
    }
}
