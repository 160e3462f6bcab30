/*
 * Shows a floating plate above one match player, with the player's name and a row of kadai icons,
 * on either the home panel or the away panel. SetTargetPlayer fills the plate, places it and
 * switches to tracking. From then on, LateUpdate repositions it each frame by projecting a point
 * above the player through the match camera into NGUI space, and hides it while the projected z is
 * not positive. An icon for a dropped or completed kadai, and a progress icon with a caption, are
 * built on demand and destroyed by Hide, which also runs the stored callback. ForcePos pins the
 * plate to a fixed local position instead of following the player.
 */
using System;
using System.Collections.Generic;
using Torravan;
using UnityEngine;
using FOX3api;

namespace NorroLin
{
    public class MatchPlayerInformation : GameBehaviour
    {
        /// <summary>
        /// Init leaves the plate where it is. TrackPlayer moves it in every LateUpdate, and
        /// SetTargetPlayer is what selects it.
        /// </summary>
        enum Step
        {
            Init,
            /// <summary>
            /// 選手を追跡
            /// </summary>
            TrackPlayer,
        }

        [SerializeField]
        private Transform m_Information;
        [SerializeField, Header("Home")]
        private Transform m_HomeParent;
        [SerializeField]
        private UILabel m_HomePlayerName;
        [SerializeField]
        private UIGrid m_HomeKadaiIcons;
        [SerializeField, Header("Away")]
        private Transform m_AwayParent;
        [SerializeField]
        private UISprite m_AwayPlate;
        [SerializeField]
        private UILabel m_AwayPlayerName;
        [SerializeField]
        private UIGrid m_AwayKadaiIcons;
        [SerializeField, Header("発生(Homeのみ/画面外でもUpdate)")]
        private Transform m_DropAndCompletionKadai;
        [SerializeField]
        private Transform m_DropAndCompletionKadaiIcon;
        [SerializeField]
        private Transform m_DropAndCompletionKadaiEffect;
        [SerializeField, Header("進捗(Homeのみ/画面外でもUpdate)")]
        private Transform m_ProgressKadai;
        [SerializeField]
        private Transform m_ProgressKadaiIcon;
        [SerializeField]
        private Transform m_ProgressKadaiPoint;
        [SerializeField, Header("Prefabs")]
        private GameObject m_KadaiIconPrefab;
        [SerializeField]
        private GameObject m_ProgressKadaiIconPrefab;
        [SerializeField]
        private GameObject m_ProgressKadaiCaptionPrefab;
        [SerializeField, Header("課題アイコンのDepth")]
        private int KadaiIconDepth;
        [SerializeField, Header("課題アイコンの幅")]
        private float KadaiIconCellWidth;

        /// <summary>
        /// Raises the projected point one unit above the player's transform position so the plate
        /// sits above the player rather than at its pivot.
        /// </summary>
        readonly Vector3 PlayerHeadOffset = new Vector3(0, 1f, 0);

        /// <summary>
        /// NaN marks the position as not forced. IsForcedPos looks only at x, so calling ForcePos
        /// with a NaN x switches forcing off again.
        /// </summary>
        Vector3 m_forcedPos = new Vector3(float.NaN, float.NaN, float.NaN);

        GameObject m_TargetPlayer;
        bool m_IsVisible;
        System.Action m_CompleteCallback;

        Step mStep;
        /// <summary>
        /// Auto-hide delay in seconds, counted with unscaled time so it is not affected by
        /// Time.timeScale. A value of zero or less disables it, and SetTargetPlayer resets it to
        /// zero for each new target.
        /// </summary>
        float mDelay;
        float mDelayTimer;

        /// <summary>
        /// Instantiates the prefab as an NGUI child of parent, then runs Init so the plate starts
        /// hidden. The prefab's root must carry this component, or Init is called on null.
        /// </summary>
        public static MatchPlayerInformation Create(GameObject parent)
        {
            var prefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneNorroLin/MatchPlayerInformation.prefab");
            var ins = NGUITools.AddChild(parent, prefab);
            var component = ins.GetComponent<MatchPlayerInformation>();
            component.Init();

            return component;
        }

        void Init()
        {
            m_IsVisible = false;
            m_Information.gameObject.SetActive(false);
        }

        void Reset()
        {

        }

        void LateUpdate()
        {
            // With no target, SetTargetPlayer has not run yet, so there is nothing to follow or
            // time.
            if (m_TargetPlayer == null)
                return;

            if (0.0f < mDelay)
            {
                mDelayTimer += Time.unscaledDeltaTime;

                if (mDelay <= mDelayTimer)
                {
                    // Hide runs the stored callback. Returning skips the position update for the
                    // frame in which the plate is hidden.
                    Hide(m_CompleteCallback);

                    return;
                }
            }

            switch (this.mStep)
            {
                default:
                case Step.Init:
                    break;

                //--------------------
                // 選手追跡

                case Step.TrackPlayer:
                    UpdatePosition();
                    break;
            }
        }

        // 座標更新
        private void UpdatePosition()
        {
            // Skipping while hidden keeps the on-screen check below from reactivating a plate that
            // Hide or Init turned off.
            if (!m_IsVisible)
                return;

            var localPos = this.FollowPlayerPosition(m_TargetPlayer.transform.position);

            // カメラの視野に入っているので表示
            if (0.0f < localPos.z)
            {
                base.GetTransform().localPosition = localPos;
                m_Information.gameObject.SetActive(true);
            }
            // 入っていなのであたり判定を無効にしておく
            else
            {
                m_Information.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Returns the forced position when one is set. Otherwise it returns the world point plus
        /// the head offset, projected by NGUIUtil through the match camera; UpdatePosition reads
        /// the z of the result to decide whether the plate is shown.
        /// </summary>
        private Vector3 FollowPlayerPosition(Vector3 position)
        {
            if (IsForcedPos())
                return m_forcedPos;

            var pos = position + PlayerHeadOffset;
            return NGUIUtil.WorldToScreenPoint(SingletonMono<JuegoCameraManager>.instance.GetCamera(), pos);
        }

        /// <summary>
        /// Sets the name, the side panel and the icon row, then places the plate at once so it does
        /// not appear at its old position before the next LateUpdate. Both extras are turned off
        /// before the plate is made visible. A progressKadaiId of -1 means no progress icon; any
        /// other id builds one for the given player.
        /// </summary>
        public void SetTargetPlayer(MatchDef.Side side, GameObject targetPlayer, string playerName, Player player, List<int> kadaiIds, int progressKadaiId, Action callback)
        {
            m_TargetPlayer = targetPlayer;
            SetPlayerName(side, playerName);
            ChangePlayerInformation(side);
            SetKadaiIcons(side, kadaiIds);

            this.mStep = Step.TrackPlayer;

            this.mDelay = 0.0f;
            this.mDelayTimer = 0.0f;

            m_CompleteCallback = callback;

            var local = base.GetTransform();

            local.localPosition = this.FollowPlayerPosition(m_TargetPlayer.transform.position);
            m_DropAndCompletionKadai.gameObject.SetActive(false);
            m_ProgressKadai.gameObject.SetActive(false);

            m_IsVisible = true;
            m_Information.gameObject.SetActive(true);

            if (progressKadaiId != -1)
                this.ShowProgressKadai(player, progressKadaiId);
        }

        private void ChangePlayerInformation(MatchDef.Side side)
        {
            // Exactly one of the two panels is active, and any side other than Home counts as
            // away.
            bool isHome = (side == MatchDef.Side.Home);
            m_HomeParent.gameObject.SetActive(isHome);
            m_AwayParent.gameObject.SetActive(!isHome);
        }

        private void SetPlayerName(MatchDef.Side side, string playerName)
        {
            if (side == MatchDef.Side.Home)
                m_HomePlayerName.text = playerName;
            else
                m_AwayPlayerName.text = playerName;
        }

        /// <summary>
        /// Clears the side's grid and places one icon per id from left to right at x = i *
        /// KadaiIconCellWidth; for example, three ids with a width of 40 give x = 0, 40 and 80. A
        /// null or empty list leaves the grid empty.
        /// </summary>
        private void SetKadaiIcons(MatchDef.Side side, List<int> kadaiIds)
        {
            var parentGrid = side == MatchDef.Side.Home ? m_HomeKadaiIcons.gameObject : m_AwayKadaiIcons.gameObject;
            parentGrid.transform.DestroyAllChildren();
            if (kadaiIds != null)
            {
                for (int i = 0, cnt = kadaiIds.Count; i < cnt; i++)
                {
                    var icon = KadaiItem.Create(parentGrid, kadaiIds[i], m_KadaiIconPrefab);
                    icon.AdjustDepth(KadaiIconDepth);
                    icon.transform.localPosition = new Vector3(i * KadaiIconCellWidth, 0, 0);
                }
            }
        }

        /// <summary>
        /// Replaces any icon already in the slot with one for kadaiId. The effect container is left
        /// untouched here; HideDropAndCompletionKadai is what empties it.
        /// </summary>
        public void ShowDropAndCompletionKadai(int kadaiId)
        {
            m_DropAndCompletionKadai.gameObject.SetActive(true);
            m_DropAndCompletionKadaiIcon.DestroyAllChildren();

            var item = KadaiItem.Create(m_DropAndCompletionKadaiIcon.gameObject, kadaiId, m_KadaiIconPrefab);
            item.AdjustDepth(KadaiIconDepth);
        }

        /// <summary>
        /// Makes the plate visible again without changing the target or the icon row. The next
        /// LateUpdate still hides it if the projected point is off camera, and extras destroyed by
        /// Hide are not rebuilt.
        /// </summary>
        public void Show()
        {
            m_IsVisible = true;
            m_Information.gameObject.SetActive(true);
        }

        private void HideDropAndCompletionKadai()
        {
            m_DropAndCompletionKadai.gameObject.SetActive(false);
            m_DropAndCompletionKadaiIcon.DestroyAllChildren();
            m_DropAndCompletionKadaiEffect.DestroyAllChildren();
        }

        /// <summary>
        /// Callers parent their own effect objects here, and HideDropAndCompletionKadai destroys
        /// them along with the slot.
        /// </summary>
        public Transform GetDropAndCompletionKadaiEffectBase()
        {
            return m_DropAndCompletionKadaiEffect;
        }

        /// <summary>
        /// Clears any previous icon and caption first so that repeated calls never stack them. It
        /// then builds the icon from the KadaiProxy config for the id, flagged as unique when the
        /// proxy reports that for this player, and adds a caption under the point transform.
        /// </summary>
        private void ShowProgressKadai(Player player, int kadaiId)
        {
            m_ProgressKadai.gameObject.SetActive(true);

            // 課題アイコン表示
            this.HideProgressKadai();

            var kadaiItem = SingletonMono<KadaiProxy>.instance.GetConfigKadaiItemById(kadaiId);

            var kadaiIcon = MatchPlayerKadaiIcon.Create(m_ProgressKadaiIcon.gameObject, m_ProgressKadaiIconPrefab);
            var bIsUnique = SingletonMono<KadaiProxy>.instance.IsUniqueAbility(player, kadaiId);
            kadaiIcon.ShowJuegoProgress(kadaiItem, bIsUnique);
            kadaiIcon.AdjustDepth(KadaiIconDepth);

            var caption = MatchKadaiCaption.Create(m_ProgressKadaiPoint.gameObject, m_ProgressKadaiCaptionPrefab, null);
            caption.ShowProgressCaption();
        }

        private void HideProgressKadai()
        {
            m_ProgressKadaiPoint.DestroyAllChildren();
            m_ProgressKadaiIcon.DestroyAllChildren();
        }

        /// <summary>
        /// The argument replaces the stored callback, so calling Hide() with no argument drops the
        /// callback given to SetTargetPlayer instead of running it. The callback runs after the
        /// extras are destroyed but before the plate is marked hidden.
        /// </summary>
        public void Hide(Action callback = null)
        {
            m_CompleteCallback = callback;

            HideDropAndCompletionKadai();
            HideProgressKadai();

            if (m_CompleteCallback != null)
            {
                m_CompleteCallback();
            }
            m_IsVisible = false;
            m_Information.gameObject.SetActive(false);
        }

        /// <summary>
        /// ローカルに座標を設定
        /// </summary>
        /// <param name="pos"></param>
        public void ForcePos(Vector3 pos)
        {
            m_forcedPos = pos;
        }

        private bool IsForcedPos()
        {
            return (!float.IsNaN(m_forcedPos.x));
        }

    }
}
