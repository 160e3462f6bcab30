/*
 * Shows one scroll row of two kadai cells, Widget1 and Widget2. Each cell has the kadai's title
 * and icon and, unless hidden, the player's icon. Tapping a cell opens WidgetHeadCoachKadaiDetail
 * for that cell's entry. The button carries only which side was tapped, and the entry is read from
 * the fields Init refreshed, so a reused row opens its current entries.
 */
using UnityEngine;
using FOX3api;
using Torravan;

public class WidgetKadaiStatus : MonoBehaviour
{
    public struct Options
    {
        public KadaiProxy.PlayerKadai playerKadai1;
        public bool isHidePlayer1;
        public KadaiProxy.PlayerKadai playerKadai2;
        public bool isHidePlayer2;
    }

    GameObject kadaiItem1;
    GameObject playerItem1;

    GameObject kadaiItem2;
    GameObject playerItem2;

    KadaiProxy.PlayerKadai playerKadai1;
    KadaiProxy.PlayerKadai playerKadai2;

    KadaiProxy.PlayerKadai playerKadai;

    public void Init(Options options)
    {
        playerKadai1 = options.playerKadai1;
        playerKadai2 = options.playerKadai2;

        PopulateKadai(transform.FindChild("Widget1"), options.playerKadai1, options.isHidePlayer1, true, ref kadaiItem1, ref playerItem1);

        PopulateKadai(transform.FindChild("Widget2"), options.playerKadai2, options.isHidePlayer2, false, ref kadaiItem2, ref playerItem2);
    }

    void PopulateKadai(Transform widget, KadaiProxy.PlayerKadai playerKadai, bool isHidePlayer,  bool isLeft, ref GameObject kadaiItem, ref GameObject playerItem)
    {
        // A cell whose entry has no config kadai item is hidden and left unfilled.
        var hadKadai = playerKadai.configKadaiItem != null;
        widget.gameObject.SetActive(hadKadai);
        if(!hadKadai)
        {
            return;
        }

        DebugUtils.Assert(playerKadai.configKadaiItem != null, "widget kadai needs player kadai");

        var player = playerKadai.player;
        var configKadaiItem = playerKadai.configKadaiItem;

        var titleLabel = widget.FindChild("TapArea/Name").gameObject.GetComponent<UILabel>();
        titleLabel.text = SingletonMono<LocalizationProxy>.instance.GetKey("Kadai.Title", configKadaiItem.name);

        var playerIcon = widget.FindChild("TapArea/PlayerIcon").gameObject;
        // Icons from an earlier Init are destroyed before new ones are made. The player icon stays
        // absent when there is no player or the option hides it.
        if (playerItem != null)
        {
            GameObject.Destroy(playerItem);
        }
        if (player != null && !isHidePlayer)
        {
            var widgetPlayer = PlayerItem.Create(playerIcon.gameObject, player, null);
            widgetPlayer.SetTapMode(PlayerListWindow.TapMode.NONE);
            widgetPlayer.AddDragScrollView();
            playerItem = widgetPlayer.gameObject;
        }

        var kadaiIcon = widget.FindChild("TapArea/Icon").gameObject;
        if (kadaiItem != null)
        {
            GameObject.Destroy(kadaiItem);
        }
        var kadai = KadaiItem.Create(kadaiIcon, playerKadai, false, false);
        kadai.AdjustDepth(2);
        kadaiItem = kadai.gameObject;

        var button = widget.FindChild("TapArea").gameObject.GetComponent<SimpleSpriteButton>();
        // The tap button is attached only once per cell. Its side flag, true for Widget1, never
        // changes, so later Init calls need no new button.
        if (button == null)
        {
            SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(widget.FindChild("TapArea").gameObject, OnClickNext, isLeft);
        }
    }

    public void OnClickNext(object param)
    {
        // true maps to playerKadai1, false to playerKadai2.
        var pk = ((bool)param) ? playerKadai1 : playerKadai2;
        var ui = SingletonMono<SceneManager>.instance.GetNowSceneUI();
        WidgetHeadCoachKadaiDetail.Create(ui, pk);
    }
}
