/*
 * Spawns a player item for every deck entry of both teams under a child camera that draws into one
 * 1024-pixel square render texture, then removes the items again. Create must run first: Init
 * finds the Home, Away and Camera children, builds the texture and points the camera at it.
 * CreatePlayerItems spawns the opponent items under Away and then the user items under Home,
 * spreading the work over frames, and counts load callbacks against the ids it recorded. Once 22
 * callbacks have matched, it waits two frames, destroys the items, deactivates the object and
 * calls the completion callback. PlayerItemsTexture is then left for code such as
 * SummaryPlayerManager.SetPlayersTexture to sample, and OnDestroy releases it.
 */
using FOX3api;
using NorroLin;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Torravan;

namespace NorroLin.MatchSummary
{
    public class SummaryPlayerItemsCreator : MonoBehaviour
    {
        /// <summary>
        /// Width and height of the capture texture in pixels; SummaryPlayerModel declares the same
        /// value.
        /// </summary>
        const int TextureSize = 1024;
        /// <summary>
        /// Zero depth bits, so the capture texture gets no depth buffer.
        /// </summary>
        const int DepthBuffer = 0;
        /// <summary>
        /// Total load callbacks across both sides that must match before the items are cleared;
        /// callbacks whose id was not recorded for that side do not count.
        /// </summary>
        const int PlayerItemsCount = 22;
        //
        Transform m_Home;
        /// <summary>
        /// m_Home and m_Away parent the user-side and opponent-side items; all their children are
        /// destroyed after each capture.
        /// </summary>
        Transform m_Away;

        /// <summary>
        /// Created once in Init and kept across captures; only OnDestroy releases it, so the
        /// texture object outlives the items drawn into it.
        /// </summary>
        public RenderTexture PlayerItemsTexture { get; private set; }

        /// <summary>
        /// Expects the component to already be on go. Every other method relies on Init having run
        /// here.
        /// </summary>
        public static SummaryPlayerItemsCreator Create(GameObject go)
        {
            var c = go.GetComponent<SummaryPlayerItemsCreator>();

            c.Init();

            return c;
        }

        void Init()
        {
            var t = transform;
            m_Home = t.FindChild("Home");
            m_Away = t.FindChild("Away");
            m_Camera = t.FindChild("Camera").GetComponent<Camera>();

            // キャプチャーテクスチャを生成
            PlayerItemsTexture = CreateRenderTexture();

            // レンダーテクスチャを指定
            m_Camera.targetTexture = PlayerItemsTexture;
        }

        RenderTexture CreateRenderTexture()
        {
            // One sample (no MSAA), no mipmaps, and clamped bilinear sampling, so reading near a
            // border does not wrap to the opposite edge.
            var texture = new RenderTexture(TextureSize, TextureSize, DepthBuffer, RenderTextureFormat.ARGB32);
            texture.name = "PlayerItemsTexture";
            texture.antiAliasing = 1;
            texture.generateMips = false;
            texture.wrapMode = TextureWrapMode.Clamp;
            texture.filterMode = FilterMode.Bilinear;
            texture.anisoLevel = 0;

            // Allocates the GPU surface now rather than on first use.
            texture.Create();

            return texture;
        }

        /// <summary>
        /// Player ids spawned per side during the current capture; rebuilt by CreatePlayerItems and
        /// set to null by PlayerItemsClear.
        /// </summary>
        Dictionary<MatchDef.TeamSide, List<int>> m_PlayerItems;
        /// <summary>
        /// Load callbacks matched so far; compared against PlayerItemsCount.
        /// </summary>
        int m_PlayerItemFinishedCount;
        Camera m_Camera;
        Action m_CompleteCallback;

        /// <summary>
        /// Each call reactivates the object and resets the id lists and the counter before
        /// spawning, so a finished capture can be repeated.
        /// </summary>
        public void CreatePlayerItems(Action completeCallback)
        {
            m_CompleteCallback = completeCallback;

            gameObject.SetActive(true);

            m_PlayerItems = new Dictionary<MatchDef.TeamSide, List<int>>()
            {
                { MatchDef.TeamSide.Player, new List<int>() },
                { MatchDef.TeamSide.Opponent, new List<int>() },
            };

            m_PlayerItemFinishedCount = 0;

            StartCoroutine(CreatePlayerItemsCoroutine());
        }


        /// <summary>
        /// Opponent rows start at y = -570 + 320 × 2 = 70, so opponent rows sit at 70 and 390 and
        /// user rows at -570 and -250. The user side starts only after the opponent spawn coroutine
        /// ends, not after its items have loaded.
        /// </summary>
        IEnumerator CreatePlayerItemsCoroutine()
        {
            float shiftX = 160f;
            float shiftY = 320f;
            float startX = -590f;
            float userStartY = -570f;
            float opponentStartY = userStartY + shiftY * 2f;

            var matchProxy = SingletonMono<MatchProxy>.instance;

            {
                var deck = matchProxy.GetOpponentDeck();
                var players = matchProxy.GetSelectOpponent().players;

                yield return StartCoroutine(CreatePlayerItemsCoroutine(MatchDef.TeamSide.Opponent, deck, players,
                                                                       startX, opponentStartY, shiftX, shiftY,
                                                                       m_Away, OnFinishedOpponentSidePlayerItem));
            }
            {
                var deck = matchProxy.GetChosenDeck();
                var players = SingletonMono<GameWork>.instance.FoxUser.players;

                yield return StartCoroutine(CreatePlayerItemsCoroutine(MatchDef.TeamSide.Player, deck, players,
                                                                       startX, userStartY, shiftX, shiftY,
                                                                       m_Home, OnFinishedUserSidePlayerItem));
            }
        }

        /// <summary>
        /// Items are placed in ascending inventory-id order, the same order
        /// SummaryPlayerManager.SetPlayersTexture uses to pick each player's texture cell. x moves
        /// 160 per item and wraps once, after index 5, so indices 0–5 fill the first row (x = -590
        /// to 210) and every later index goes to the second row.
        /// </summary>
        IEnumerator CreatePlayerItemsCoroutine(MatchDef.TeamSide side, Deck deck, Players players,
                                               float startX, float startY, float shiftX, float shiftY,
                                               Transform parent, BasePlayerItem.OnLoadCompletedDelegate completeCallback)
        {
            float x = startX;
            float y = startY;
            var invIds = new List<int>(deck.playersInvIdToPositions.Keys);
            invIds.Sort();

            for (int i = 0; i < invIds.Count; i++)
            {
                int invId = invIds[i];
                var player = SingletonMono<PlayerProxy>.instance.GetUsersPlayer(players, invId);
                AddPlayerItem(side, parent, player, deck.playersInvIdToPositions[invId], x, y, completeCallback);

                x += shiftX;
                if (i == 5)
                {
                    x = startX;
                    y += shiftY;
                }

                // Yields after indices 0, 2, 4 and so on: one item in the first frame, then two
                // per frame.
                if (i % 2 == 0)
                {
                    yield return new WaitForEndOfFrame();
                }
            }
        }

        /// <summary>
        /// The id is recorded before Spawn, so a load callback that arrives from Spawn onward can
        /// be matched by the side handlers. The recorded value is player.id, not the inventory id.
        /// </summary>
        PlayerItem AddPlayerItem(MatchDef.TeamSide side, Transform parent, Player player, int positionId, float x, float y, BasePlayerItem.OnLoadCompletedDelegate callback)
        {
            m_PlayerItems[side].Add(player.id);

            var item = PlayerItem.Spawn(parent, player, callback);
            item.transform.localPosition = new Vector3(x, y, 0f);

            // イベントリスナーを初期化
            item.SetTapMode(PlayerListWindow.TapMode.NONE);

            item.IsDraggable = false;
            item.Position = positionId;

            return item;
        }

        /// <summary>
        /// Each side handler counts only ids recorded for its own side, but every callback, matched
        /// or not, re-checks the total.
        /// </summary>
        void OnFinishedUserSidePlayerItem(int id)
        {
            if (m_PlayerItems[MatchDef.TeamSide.Player].IndexOf(id) != -1)
            {
                m_PlayerItemFinishedCount++;
            }
            OnFinishedPlayerItem();
        }

        void OnFinishedOpponentSidePlayerItem(int id)
        {
            if (m_PlayerItems[MatchDef.TeamSide.Opponent].IndexOf(id) != -1)
            {
                m_PlayerItemFinishedCount++;
            }
            OnFinishedPlayerItem();
        }

        void OnFinishedPlayerItem()
        {
            if (PlayerItemsCount <= m_PlayerItemFinishedCount)
            {
                StartCoroutine(WaitForPlayerItemsClear());
            }
        }

        void PlayerItemsClear()
        {
            // Deactivating the object also stops the child camera from drawing further frames into
            // the texture. The items are then destroyed and assets no longer referenced are
            // unloaded.
            m_PlayerItems = null;
            gameObject.SetActive(false);
            GameObjectHelper.DestroyAllChildren(m_Home);
            GameObjectHelper.DestroyAllChildren(m_Away);
            Resources.UnloadUnusedAssets();
        }

        IEnumerator WaitForPlayerItemsClear()
        {
            // 生成処理終了直後にプレイヤーのキャプチャーを出力すると
            // 生成直後のプレイヤーの一部（背番号フォント、位置、など）が
            // 正しく出力されない可能性があるので、数フレーム遅延させる
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();

            PlayerItemsClear();

            // The callback runs only after the items are gone, so the caller gets the finished
            // texture with no items left in the scene.
            if (m_CompleteCallback != null)
            {
                m_CompleteCallback();
            }
        }

        void OnDestroy()
        {
            // Release frees the GPU surface if it was allocated; the texture object itself is then
            // passed to GameObjectHelper.SafeDestroy.
            var texture = PlayerItemsTexture;
            if (texture != null)
            {
                if (texture.IsCreated())
                {
                    texture.Release();
                }
                GameObjectHelper.SafeDestroy(texture);
            }
        }
    }
}
