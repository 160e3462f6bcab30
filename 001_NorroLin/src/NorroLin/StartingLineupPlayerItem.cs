/*
 * Fills one starting-lineup row for a player: a position sprite, the short name and a strip of
 * kadai icons. SetPlayer finds the player's config entry and does nothing when there is none.
 * Mastered kadais are split by isSkill: order kadais (isSkill false) take the first slots and
 * unique kadais (isSkill true) take the slots from MaxOrderKadaiCount onward. Unused slots up to
 * each group's maximum get a placeholder sprite. Icons are placed by hand at x = slot × the grid's
 * cellWidth rather than laid out by the grid.
 */
using UnityEngine;
using System.Collections.Generic;

namespace NorroLin
{
    public class StartingLineupPlayerItem : GameBehaviour
    {
        /// <summary>
        /// Sprite in m_MatchPlayerListAtlas used for every empty kadai slot.
        /// </summary>
        const string NonKadaiIconSpriteName = "MatchPlayerList_NoneKadaiIcon";

        [SerializeField]
        UIAtlas m_MatchPlayerListAtlas;

        [SerializeField]
        UISprite m_Position;

        [SerializeField]
        UILabel m_PlayerName;

        [SerializeField]
        UIGrid m_KadaiIcons;

        /// <summary>
        /// Besides capping the placeholder padding, this value is the first slot index of the
        /// unique kadai icons.
        /// </summary>
        [SerializeField, Header("オーダー課題の最大数")]
        int MaxOrderKadaiCount;

        [SerializeField, Header("ユニーク課題の最大数")]
        int MaxUniqueKadaiCount;

        /// <summary>
        /// Base depth for the icons. Kadai icons add their kadai id to it, while placeholders use
        /// it as is.
        /// </summary>
        [Header("課題アイコンのdepth")]
        [SerializeField]
        int KadaiIconDepth;

        [Header("課題アイコンのサイズ")]
        [SerializeField]
        int KadaiIconSizeWidth;

        [SerializeField]
        int KadaiIconSizeHeight;

        [SerializeField, Header("課題無しのアイコンのサイズ")]
        int KadaiNoneIconSizeWidth;

        [SerializeField]
        int KadaiNoneIconSizeHeight;

        /// <summary>
        /// The caller supplies the prefab. Init is empty, so the row stays blank until SetPlayer is
        /// called.
        /// </summary>
        public static StartingLineupPlayerItem Create(GameObject parent, GameObject prefab)
        {
            GameObject go = NGUITools.AddChild(parent, prefab);
            StartingLineupPlayerItem instance = go.GetComponent<StartingLineupPlayerItem>();
            instance.Init();

            return instance;
        }

        //-------------------------------------------------------------------

        void Init()
        {
        }

        void Reset()
        {
        }

        //-------------------------------------------------------------------

        public void SetPlayer(MatchDef.Side side, int positionId, FOX3api.Player player)
        {
            // Looked up by player.id. A null result leaves the row unchanged.
            FOX3api.ConfigPlayer configPlayer = PlayerProxy.instance.GetPlayerByConfigId(player.id);

            if (configPlayer != null)
            {
                // 選手ポジション
                SetPositionIcon(positionId);

                // 選手名
                SetPlayerName(configPlayer.nameShort);

                // 課題アイコン
                SetKadaiIcons(player);
            }
        }

        //-------------------------------------------------------------------

        void SetPositionIcon(int positionId)
        {
            string position = PlayerProxy.instance.GetPositionShortName(positionId);
            // The sprite name is "PlayerPosition_" followed by the short name, so a short name X
            // selects PlayerPosition_X.
            m_Position.spriteName = string.Concat("PlayerPosition_", position);
        }

        void SetPlayerName(string playerName)
        {
            m_PlayerName.text = playerName;
        }

        void SetKadaiIcons(FOX3api.Player player)
        {
            // Each group keeps the order of this list.
            List<KadaiProxy.PlayerKadai> masteredKadais = KadaiProxy.instance.GetMasteredPlayerKadaisFromPlayer(player);
            
            List<KadaiProxy.PlayerKadai> orderKadais = new List<KadaiProxy.PlayerKadai>();
            List<KadaiProxy.PlayerKadai> uniqueKadais = new List<KadaiProxy.PlayerKadai>();

            // オーダー課題、ユニーク課題に分ける
            for (int i = 0, count = masteredKadais.Count; i < count; ++i)
            {
                KadaiProxy.PlayerKadai current = masteredKadais[i];
                if (current.isSkill == false)
                {
                    orderKadais.Add(current);
                }
                else
                {
                    uniqueKadais.Add(current);
                }
            }

            // オーダー課題
            SetKadaiIcons(orderKadais, MaxOrderKadaiCount, 0);

            // ユニーク課題
            SetKadaiIcons(uniqueKadais, MaxUniqueKadaiCount, MaxOrderKadaiCount);
        }

        /// <summary>
        /// maxCount bounds only the placeholder padding, and every kadai in the list gets an icon.
        /// Example: MaxOrderKadaiCount 3, two order kadais, cellWidth 40. The icons sit at x 0 and
        /// 40, a placeholder at 80, and the unique group starts at slot 3, x 120.
        /// </summary>
        void SetKadaiIcons(List<KadaiProxy.PlayerKadai> playerKadais, int maxCount, int startIndex)
        {
            int count = playerKadais.Count;
            float cellWidth = m_KadaiIcons.cellWidth;
            Vector3 position = Vector3.zero;

            for (int i = 0; i < count; ++i)
            {
                // Only x changes, so y and z stay zero for every icon.
                position.x = (startIndex + i) * cellWidth;
                SetActiveIcon(playerKadais[i].kadai.id, ref position);
            }

            // Starts where the kadais end. When count is at or above maxCount, no placeholders are
            // added.
            for (int i = count; i < maxCount; ++i)
            {
                position.x = (startIndex + i) * cellWidth;
                SetNoneIcon(ref position);
            }
        }

        void SetActiveIcon(int kadaiId, ref Vector3 position)
        {
            // A missing config entry or texture leaves the slot empty, with no placeholder, since
            // the padding loop already skipped it.
            FOX3api.ConfigKadaiItem configKadai = KadaiProxy.instance.GetConfigKadaiItemById(kadaiId);

            if (configKadai != null)
            {
                Texture2D icon = Torravan.BundleResource.Load<Texture2D>(string.Concat("Player_KadaiImage/40x40/", configKadai.imageName, ".png"));

                if (icon != null)
                {
                    // Depth is the base plus the kadai id. With base 10 and id 5, the depth is 15,
                    // so a higher id draws above a lower one.
                    UITexture obj = NGUITools.AddWidget<UITexture>(m_KadaiIcons.gameObject, KadaiIconDepth + kadaiId);
                    obj.mainTexture = icon;
                    obj.transform.localPosition = position;
                    obj.SetDimensions(KadaiIconSizeWidth, KadaiIconSizeHeight);
                }
            }
        }

        void SetNoneIcon(ref Vector3 position)
        {
            // The depth given to AddSprite is replaced two lines later by KadaiIconDepth, so
            // placeholders sit at the base depth.
            UISprite obj = NGUITools.AddSprite(m_KadaiIcons.gameObject, m_MatchPlayerListAtlas, NonKadaiIconSpriteName, int.MaxValue);
            obj.transform.localPosition = position;
            obj.depth = KadaiIconDepth;
            obj.SetDimensions(KadaiNoneIconSizeWidth, KadaiNoneIconSizeHeight);
        }
    }
}
