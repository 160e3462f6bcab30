/*
 * Keeps the on-field SummaryPlayer of each team keyed by inventory id, plus the stamina of each
 * bench player, and routes summary effects to those players. Create must run first; Init builds
 * both per-side maps, which AddPlayer and AddSubPlayer then fill. Callers pass inventory ids or
 * deck position ids. Position ids become inventory ids through that side's match deck (the chosen
 * deck for Player, the opponent deck otherwise), and lookups then go through GetSummaryPlayer.
 * Substitute re-keys a SummaryPlayer and swaps staminas with the bench map, and the timed effects
 * run as coroutines that call back after waiting.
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
    public class SummaryPlayerManager : SingletonMono<SummaryPlayerManager>
    {
        /// <summary>
        /// On-field players per side, keyed by their current inventory id; a SummaryPlayer's key
        /// changes when Substitute brings in a bench player for it.
        /// </summary>
        Dictionary<MatchDef.TeamSide, Dictionary<int, SummaryPlayer>>   m_InventoryIdToPlayerItem = null;
        /// <summary>
        /// Bench players per side, mapping inventory id to stamina percentage. Substitute asserts
        /// that an id sits in only one of the two maps for a side and swaps the ids between them.
        /// </summary>
        Dictionary<MatchDef.TeamSide, Dictionary<int, int>>             m_SubPlayerInvIdToStaminas = null;

        /// <summary>
        /// Expects the component to already be on go. Init must run before any other call, since
        /// nearly every method indexes the two maps.
        /// </summary>
        public static SummaryPlayerManager Create(GameObject go)
        {
            var c = go.GetComponent<SummaryPlayerManager>();

            c.Init();

            return c;
        }

        void Init()
        {
            m_InventoryIdToPlayerItem = new Dictionary<MatchDef.TeamSide, Dictionary<int, SummaryPlayer>>()
            {
                { MatchDef.TeamSide.Player, new Dictionary<int, SummaryPlayer>() },
                { MatchDef.TeamSide.Opponent, new Dictionary<int, SummaryPlayer>() },
            };

            m_SubPlayerInvIdToStaminas = new Dictionary<MatchDef.TeamSide, Dictionary<int, int>>()
            {
                { MatchDef.TeamSide.Player, new Dictionary<int, int>() },
                { MatchDef.TeamSide.Opponent, new Dictionary<int, int>() },
            };
        }

        // 特定のプレイヤーのポジションを取得
        int FindPositionIdByInventoryId(MatchDef.TeamSide side, int inventoryId)
        {
            var deck = (side == MatchDef.TeamSide.Player)
                        ? SingletonMono<MatchProxy>.instance.GetChosenDeck()        // プレイヤー側の選んだデッキ情報が欲しい場合
                        : SingletonMono<MatchProxy>.instance.GetOpponentDeck();     // 対戦相手側の選んだデッキ情報が欲しい場合
            // A missing inventory id makes the indexer throw KeyNotFoundException, which is logged
            // and turned into -1; Substitute stores that -1 as the PositionId.
            try
            {
                return deck.playersInvIdToPositions[inventoryId];
            }
            catch (Exception e)
            {
                DebugUtils.LogError(e.ToString());
                return -1;
            }
        }

        // 特定の位置から、プレイヤー情報を取得
        int FindInventoryByPositionId(MatchDef.TeamSide side, int positionid)
        {
            // Only the deck is chosen here; the search and its handling of an unknown position are
            // in DeckProxy.GetInventoryIdByPositionId, with no catch around it.
            Deck playerDeck = (side == MatchDef.TeamSide.Player)
                        ? SingletonMono<MatchProxy>.instance.GetChosenDeck()      // プレイヤー側の選んだデッキ情報が欲しい場合
                        : SingletonMono<MatchProxy>.instance.GetOpponentDeck();     // 対戦相手側の選んだデッキ情報が欲しい場合

            return SingletonMono<DeckProxy>.instance.GetInventoryIdByPositionId(playerDeck, positionid);
        }

        SummaryPlayer GetSummaryPlayer(MatchDef.TeamSide side, int inventoryId)
        {
            // These checks only log diagnostics, including whether the id exists in that side's
            // deck. The lookup below still runs, so an unknown id ends in KeyNotFoundException, or
            // NullReferenceException if Init never ran.
            if (m_InventoryIdToPlayerItem == null ||
                m_InventoryIdToPlayerItem.ContainsKey(side) == false ||
                m_InventoryIdToPlayerItem[side].ContainsKey(inventoryId) == false)
            {
                DebugUtils.LogError("Unknown player: side=" + side + ", inventoryId=" + inventoryId);

                var deck = (side == MatchDef.TeamSide.Player)
                        ? SingletonMono<MatchProxy>.instance.GetChosenDeck()
                        : SingletonMono<MatchProxy>.instance.GetOpponentDeck();
                if (deck.playersInvIdToPositions.ContainsKey(inventoryId))
                {
                    DebugUtils.LogError("[" + side + "] Player exists in chosen deck");
                }
                else
                {
                    DebugUtils.LogError("[" + side + "] Player doesn't exist in chosen deck");
                }
            }

            return m_InventoryIdToPlayerItem[side][inventoryId];
        }

        /// <summary>
        /// プレイヤーデータの初期化
        /// </summary>
        public void Clear()
        {
            // Resets every registered SummaryPlayer on both sides without removing any from the
            // maps or touching bench staminas.
            foreach (var pair in m_InventoryIdToPlayerItem[MatchDef.TeamSide.Player])
            {
                pair.Value.Clear();
            }
            foreach (var pair in m_InventoryIdToPlayerItem[MatchDef.TeamSide.Opponent])
            {
                pair.Value.Clear();
            }

            HideAllKadaiIcons();
        }

        /// <summary>
        /// プレイヤーの追加
        /// </summary>
        public void AddPlayer(SummaryPlayer player)
        {
            // Keyed by the player's own TeamSide and InventoryId; registering the same id twice on
            // one side throws ArgumentException from Dictionary.Add.
            var side = player.TeamSide;
            var invId = player.InventoryId;

            m_InventoryIdToPlayerItem[side].Add(invId, player);
            DebugUtils.Log("[" + side + "] i=" + invId + ", p=" + player.PositionId);
        }

        // 控えプレイヤーを追加
        public void AddSubPlayer(MatchDef.TeamSide side, int inventoryId, int staminaPercentage)
        {
            // Same duplicate rule as AddPlayer; the stamina stored here is what a player brought
            // in by Substitute takes over.
            m_SubPlayerInvIdToStaminas[side].Add(inventoryId, staminaPercentage);
            DebugUtils.Log("[" + side + "] i=" + inventoryId);
        }

        // 選手交代
        public void Substitute(MatchDef.TeamSide side, int inInvId, int outInvId)
        {
            // Example: out=12 on the field with Stamina 40, in=20 on the bench at 90. Afterwards
            // the field map holds key 20 for the same SummaryPlayer, now with InventoryId 20,
            // Stamina 90 and 20's deck position (or -1), and the bench map holds 12 at 40. The
            // player and the bench stamina are both read first, because the steps after the
            // asserts remove their keys.
            DebugUtils.Log("[" + side + "] Substitute: in=" + inInvId + ", out=" + outInvId);

            // フィールドのプレイヤー
            var player = GetSummaryPlayer(side, outInvId);
            // 控えのスタミナ
            var stamina = m_SubPlayerInvIdToStaminas[side][inInvId];

            // キーを誤解させるのを防ぐために辻褄が合っているかチェック
            DebugUtils.Assert(m_InventoryIdToPlayerItem[side].ContainsKey(outInvId),
                              "not found the out-player in stamem: outInvId=" + outInvId);
            DebugUtils.Assert(m_InventoryIdToPlayerItem[side].ContainsKey(inInvId) == false,
                              "already exists the in-player in stamem: inInvId=" + inInvId);

            // ローカルのプレイヤーデータのキーを交代して入れ替え
            m_InventoryIdToPlayerItem[side].Remove(outInvId);
            // The same SummaryPlayer object is moved to the new key rather than replaced, so
            // anything already referencing it now refers to the incoming player.
            m_InventoryIdToPlayerItem[side].Add(inInvId, player);
            // プレイヤーの入れ替わり
            player.InventoryId = inInvId;
            // The position comes from the deck entry for the incoming id, or -1 if that deck has
            // none.
            player.PositionId = FindPositionIdByInventoryId(side, inInvId);

            // 辻褄が合っているかチェック
            DebugUtils.Assert(m_SubPlayerInvIdToStaminas[side].ContainsKey(inInvId),
                              "not found the in-player in submem: inInvId=" + inInvId);
            DebugUtils.Assert(m_SubPlayerInvIdToStaminas[side].ContainsKey(outInvId) == false,
                              "already exists the out-player in submem: outInvId=" + outInvId);

            // 控えプレイヤーもキーを入れ替え
            m_SubPlayerInvIdToStaminas[side].Remove(inInvId);
            // The outgoing player's stamina is saved to the bench before the next line overwrites
            // it; swapping the two lines would store the incoming value instead.
            m_SubPlayerInvIdToStaminas[side].Add(outInvId, player.Stamina);
            // フィールドのプレイヤーのスタミナを入れ替え
            player.Stamina = stamina;
        }

        // 特定の背番号(投げナワの特定プレイヤー)から、プレイヤーデータを取得
        public SummaryPlayer GetPlayerByInventoryId(MatchDef.TeamSide side, int inventoryId)
        {
            return GetSummaryPlayer(side, inventoryId);     // 現在のインベントリー番号から、ポジションを割り出す（交代しているかもしれないので、ポジションで割り出さず修正）
        }

        // 特定のポジションから、プレイヤーデータを取得
        public SummaryPlayer GetPlayerByPositionId(MatchDef.TeamSide side, int positionId)
        {
            // The result is whichever inventory id the deck lists at that position; if that id is
            // not currently a key on the field map, GetSummaryPlayer throws.
            int invId = FindInventoryByPositionId(side, positionId);
            return GetPlayerByInventoryId(side, invId);
        }

        /// <summary>
        /// アイコンテクスチャの設定
        /// </summary>
        public void SetPlayersTexture(RenderTexture texture)
        {
            // Each side's deck ids are sorted ascending, and the index in that order picks the
            // texture cell, matching the order SummaryPlayerItemsCreator laid the items out. For
            // example, deck ids {31, 7, 12} give 7 → cell 0, 12 → 1 and 31 → 2. Every deck id must
            // already be a key in the map, or the indexer throws.
            var playerDeck = SingletonMono<MatchProxy>.instance.GetChosenDeck();
            var playerIds = new List<int>(playerDeck.playersInvIdToPositions.Keys);
            {
                var playerItems = m_InventoryIdToPlayerItem[MatchDef.TeamSide.Player];

                playerIds.Sort();
                for (int i = 0; i < playerIds.Count; i++)
                {
                    var playerItem = playerItems[playerIds[i]];

                    playerItem.SetPlayerItemTexture(texture, i);
                }
            }
            // Indices restart at 0 for the opponent; SummaryPlayerModel.SetTexture is where an
            // Opponent-side model shifts its cell up by 0.5.
            var opponentDeck = SingletonMono<MatchProxy>.instance.GetOpponentDeck();
            var opponentIds = new List<int>(opponentDeck.playersInvIdToPositions.Keys);
            {
                var playerItems = m_InventoryIdToPlayerItem[MatchDef.TeamSide.Opponent];

                opponentIds.Sort();
                for (int i = 0; i < opponentIds.Count; i++)
                {
                    var playerItem = playerItems[opponentIds[i]];

                    playerItem.SetPlayerItemTexture(texture, i);
                }
            }
        }

        // ユニフォームの色
        public Material GetMaterial(MatchDef.TeamSide side, int inventoryId)
        {
            return GetSummaryPlayer(side, inventoryId).ColorMaterial;
        }

        public void SetMaterial(MatchDef.TeamSide side, int inventoryId, Material material)
        {
            GetSummaryPlayer(side, inventoryId).ColorMaterial = material;
        }

        /// <summary>
        /// The side argument is forwarded to every player of both teams; it does not choose which
        /// team is updated.
        /// </summary>
        public void SetSceneType(MatchDef.TeamSide side, MatchSummarySceneTypes type)
        {
            foreach (var pair in m_InventoryIdToPlayerItem[MatchDef.TeamSide.Player])
            {
                pair.Value.SetSceneType(side, type);
            }
            foreach (var pair in m_InventoryIdToPlayerItem[MatchDef.TeamSide.Opponent])
            {
                pair.Value.SetSceneType(side, type);
            }
        }

        // プレイヤースタミナの一覧の設定
        public void SetAllPlayersStamina(Dictionary<MatchDef.TeamSide, Dictionary<int, TurnSummary.PlayerInfo>> playerInfo)
        {
            // Each entry's own InventoryId is used, not the inner dictionary key. Only on-field
            // players are updated and bench staminas stay as they were; an id with no
            // SummaryPlayer on that side throws.
            foreach (var pair in playerInfo)
            {
                var side = pair.Key;
                var playerInfoDic = pair.Value;

                foreach (var pair2 in playerInfoDic)
                {
                    var invId = pair2.Value.InventoryId;
                    var stamina = pair2.Value.staminaPercentage;

                    GetSummaryPlayer(side, invId).Stamina = stamina;
                }
            }
        }

        // 特定の背番号のプレイヤーのスタミナを取得
        public int GetStaminaByInventoryId(MatchDef.TeamSide side, int inventoryId)
        {
            // Field players are checked first, then the bench; an id in neither map throws
            // KeyNotFoundException.
            if (m_InventoryIdToPlayerItem[side].ContainsKey(inventoryId))
            {
                return GetSummaryPlayer(side, inventoryId).Stamina;
            }

            return m_SubPlayerInvIdToStaminas[side][inventoryId];
        }

        // ポジションとスタミナのペアの辞書
        public Dictionary<int, int> GetPositionIdToStamina(MatchDef.TeamSide side)
        {
            // Keyed by PositionId, so two players sharing a position, for example two that both
            // got -1, make Add throw ArgumentException.
            var positionIdToStamina = new Dictionary<int, int>();

            foreach (var player in m_InventoryIdToPlayerItem[side].Values)
            {
                positionIdToStamina.Add(player.PositionId, player.Stamina);
            }
            return positionIdToStamina;
        }

        // アクション名の表示
        public void ShowActionName(MatchDef.TeamSide side, int inventoryId, PlayerActionType action)
        {
            GetSummaryPlayer(side, inventoryId).ShowActionName(action);
        }

        // 点取った
        public void ShowJuegoPointGetLight(MatchDef.TeamSide side, int inventoryId)
        {
            GetSummaryPlayer(side, inventoryId).ShowJuegoPointGetLight();
        }

        // アサインされていないカダイアイコン表示/ showGroupOwnerKadaiで使用
        MatchDef.TeamSide ToKadaiTargetSide(MatchDef.TeamSide side, ConfigKadaiItem kadaiItem)
        {
            // MY keeps the acting side and any other target flips it. For example, acting side
            // Opponent with target MY gives Opponent, and with any other target it gives Player.
            if (side == MatchDef.TeamSide.Player)
            {
                if (kadaiItem.targetTeam == ConfigTargetTeam.MY)
                {
                    return MatchDef.TeamSide.Player;
                }
                else
                {
                    return MatchDef.TeamSide.Opponent;
                }
            }
            else
            {
                if (kadaiItem.targetTeam == ConfigTargetTeam.MY)
                {
                    return MatchDef.TeamSide.Opponent;
                }
                else
                {
                    return MatchDef.TeamSide.Player;
                }
            }
        }


        // カダイの結果を表示する・なりすまし用
        public void ShowGroupOwnerKadai(MatchDef.TeamSide side, int ownerPositionId, int kadaiId, List<int> targetPositionIds, Action callback)
        {
            // The owner is found by position on the acting side, but targets are resolved on the
            // side ToKadaiTargetSide picks, so the target position ids refer to that team's deck.
            // Targets are handed on as the world positions of each target's ActualCenter, in the
            // order given.
            DebugUtils.Log(side + ":" + ownerPositionId + ":" + kadaiId);

            // オーナーのプレイヤー一人
            var inventoryId = FindInventoryByPositionId(side, ownerPositionId);
            var owner = MatchDef.GetPlayer(side, inventoryId);
            var ownerPlayer = GetSummaryPlayer(side, inventoryId);

            // カダイ情報
            var kadaiItem = SingletonMono<KadaiProxy>.instance.GetConfigKadaiItemById(kadaiId);

            // ターゲットになる側
            var targetSide = ToKadaiTargetSide(side, kadaiItem);

            // ターゲットのプレイヤーリスト
            var targetPositions = new List<Vector3>();
            for (int i = 0, count = targetPositionIds.Count; i < count; i++)
            {
                var targetPositionId = targetPositionIds[i];

                var targetInventoryId = FindInventoryByPositionId(targetSide, targetPositionId);
                DebugUtils.Log(targetSide + ":" + targetPositionId + "(" + targetInventoryId + "):" + kadaiId);
                var targetPlayer = GetSummaryPlayer(targetSide, targetInventoryId);
                targetPositions.Add(targetPlayer.ActualCenter.position);
            }

            ownerPlayer.ShowGroupOwnerKadai(owner, kadaiItem, targetPositions, callback);
        }


        // カダイの結果を表示する・カバー用:showGroupKadaiTargets
        public void ShowGroupKadaiTargets(MatchDef.TeamSide side, List<int> positionIds, int kadaiId, float duration, Action callback)
        {
            // Returns at once; the callback fires from the coroutine after the wait.
            StartCoroutine(ShowGroupKadaiTargetsCoroutine(side, positionIds, kadaiId, duration, callback));
        }

        IEnumerator ShowGroupKadaiTargetsCoroutine(MatchDef.TeamSide side, List<int> positionIds, int kadaiId, float duration, Action callback)
        {
            // Every target gets its effect in the same frame, then a single wait of duration
            // seconds runs before the callback; WaitForSeconds is scaled by Time.timeScale. An
            // empty list only waits, and the callback may be null.
            var len = positionIds.Count;
            for (var i = 0; i < len; i++)
            {
                var positionId = positionIds[i];
                var inventoryId = FindInventoryByPositionId(side, positionId);
                DebugUtils.Log(side + ":" + positionId + "(" + inventoryId + "):" + kadaiId);
                var item = GetSummaryPlayer(side, inventoryId);
                var kadaiItem = SingletonMono<KadaiProxy>.instance.GetConfigKadaiItemById(kadaiId);
                item.ShowGroupTargetKadai(kadaiItem);
            }

            yield return new WaitForSeconds(duration);

            if (callback != null)
            {
                callback();
            }
        }

        // カダイの結果を表示する・カバー用:closeAllLights
        public void CloseAllLights(MatchDef.TeamSide side, float duration, Action callback)
        {
            StartCoroutine(CloseAllLightsCoroutine(side, duration, callback));
        }

        IEnumerator CloseAllLightsCoroutine(MatchDef.TeamSide side, float duration, Action callback)
        {
            // Only the given side's on-field players are closed; bench players have no
            // SummaryPlayer here.
            foreach (var item in m_InventoryIdToPlayerItem[side])
            {
                var player = item.Value;
                player.CloseGroupFrontLight();
            }

            yield return new WaitForSeconds(duration);

            if (callback != null)
            {
                callback();
            }
        }

        // カダイの結果を表示する・単体用: showSingleKadaiDrops
        public void ShowKadaiDrop(int inventoryId, int kadaiId)
        {
            // The drop, progress and completion methods always use the Player side and take an
            // inventory id directly, whereas ShowKadaiInvoke takes a side and a position id.
            var side = MatchDef.TeamSide.Player;
            var player = GetSummaryPlayer(side, inventoryId);

            var kadaiItem = SingletonMono<KadaiProxy>.instance.GetConfigKadaiItemById(kadaiId);
            player.ShowKadaiDropEffect(kadaiItem);
        }

        // カダイの結果を表示する・単体用: showSingleProgresses
        public void ShowKadaiProgress(int inventoryId, List<int> kadaiIds)
        {
            var side = MatchDef.TeamSide.Player;
            var player = GetSummaryPlayer(side, inventoryId);
            var owner = MatchDef.GetPlayer(side, inventoryId);

            // The ids become config items in the same order and are handed over in one call.
            var len = kadaiIds.Count;
            var targetItems = new List<ConfigKadaiItem>(len);
            for (var i = 0; i < len; i++)
            {
                var kadaiItem = SingletonMono<KadaiProxy>.instance.GetConfigKadaiItemById(kadaiIds[i]);
                targetItems.Add(kadaiItem);
            }

            player.ShowProgressKadaiIcons(owner, targetItems);
        }

        // カダイの結果を表示する・単体用: showSingleCompletions
        public void ShowKadaiCompletion(int inventoryId, int kadaiId)
        {
            var side = MatchDef.TeamSide.Player;
            var player = GetSummaryPlayer(side, inventoryId);
            var owner = MatchDef.GetPlayer(side, inventoryId);

            var kadaiItem = SingletonMono<KadaiProxy>.instance.GetConfigKadaiItemById(kadaiId);
            // The completion effect is started before the completion icon is shown.
            player.ShowKadaiCompleteEffect(kadaiItem);
            player.ShowCompletionKadaiIcon(owner, kadaiItem);
        }

        // カダイの結果を表示する・単体用: showSingleInvokes
        public void ShowKadaiInvoke(MatchDef.TeamSide side, int positionId, List<int> kadaiIds, Action callback = null)
        {
            // callback is optional and passed straight through to the player together with the
            // resolved owner.
            var inventoryId = FindInventoryByPositionId(side, positionId);
            var player = GetSummaryPlayer(side, inventoryId);
            var owner = MatchDef.GetPlayer(side, inventoryId);

            var len = kadaiIds.Count;
            var targetItems = new List<ConfigKadaiItem>(len);
            for (var i = 0; i < len; i++)
            {
                var kadaiItem = SingletonMono<KadaiProxy>.instance.GetConfigKadaiItemById(kadaiIds[i]);
                targetItems.Add(kadaiItem);
            }

            player.ShowKadaiInvokeEffects(owner, targetItems, callback);
        }

        public void HideAllKadaiIcons() {
        }
    }
}
