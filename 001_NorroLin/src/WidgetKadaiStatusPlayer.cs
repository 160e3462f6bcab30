/*
 * Shows one player with six kadai slots. Init replaces the player icon, clears showedTraining,
 * then walks slots 1 to 6 in order. The first slot with no kadai shows slotTraining instead of its
 * own entry. UpdateSlot draws each slot's name, icon, empty marker and in-training marker. Order
 * matters because showedTraining is shared state: checking slots out of order or skipping the
 * reset would move or drop the training slot.
 */
using UnityEngine;
using FOX3api;
using Torravan;
public class WidgetKadaiStatusPlayer : MonoBehaviour
{
    public struct Options
    {
        public KadaiProxy.PlayerKadaiSlots playerKadaisBySlotId;
    }

    GameObject playerItem;
    KadaiProxy.PlayerKadaiSlots playerKadaisBySlotId;
    /// <summary>
    /// True once a slot in the current Init has taken slotTraining.
    /// </summary>
    bool showedTraining = false;

    public void Init(Options options)
    {
        playerKadaisBySlotId = options.playerKadaisBySlotId;
        if (playerItem != null)
        {
            GameObject.Destroy(playerItem);
        }
        var playerIcon = transform.FindChild("PlayerIcon");
        var widgetPlayerItem = PlayerItem.Create(playerIcon.gameObject, playerKadaisBySlotId.player, null);
        widgetPlayerItem.SetTapMode(PlayerListWindow.TapMode.NONE);
        widgetPlayerItem.AddDragScrollView();
        playerItem = widgetPlayerItem.gameObject;

        showedTraining = false;
        // Example: with slot 1 filled and slots 2 and 3 empty, slot 2 shows slotTraining and slot
        // 3 shows its own empty entry.
        bool isShowTraining = IsShowTraining(playerKadaisBySlotId.slot1);
        UpdateSlot(1, isShowTraining ? playerKadaisBySlotId.slotTraining : playerKadaisBySlotId.slot1, isShowTraining, playerKadaisBySlotId.numKadaiSlot);

        isShowTraining = IsShowTraining(playerKadaisBySlotId.slot2);
        UpdateSlot(2, isShowTraining ? playerKadaisBySlotId.slotTraining : playerKadaisBySlotId.slot2, isShowTraining, playerKadaisBySlotId.numKadaiSlot);

        isShowTraining = IsShowTraining(playerKadaisBySlotId.slot3);
        UpdateSlot(3, isShowTraining ? playerKadaisBySlotId.slotTraining : playerKadaisBySlotId.slot3, isShowTraining, playerKadaisBySlotId.numKadaiSlot);

        isShowTraining = IsShowTraining(playerKadaisBySlotId.slot4);
        UpdateSlot(4, isShowTraining ? playerKadaisBySlotId.slotTraining : playerKadaisBySlotId.slot4, isShowTraining, playerKadaisBySlotId.numKadaiSlot);

        isShowTraining = IsShowTraining(playerKadaisBySlotId.slot5);
        UpdateSlot(5, isShowTraining ? playerKadaisBySlotId.slotTraining : playerKadaisBySlotId.slot5, isShowTraining, playerKadaisBySlotId.numKadaiSlot);

        isShowTraining = IsShowTraining(playerKadaisBySlotId.slot6);
        UpdateSlot(6, isShowTraining ? playerKadaisBySlotId.slotTraining : playerKadaisBySlotId.slot6, isShowTraining, playerKadaisBySlotId.numKadaiSlot);
    }

    bool IsShowTraining(KadaiProxy.PlayerKadai playerKadai)
    {
        // A filled slot never takes the training entry, and only the first empty slot does.
        var hadKadai = playerKadai.kadai != null;
        if(hadKadai)
        {
            return false;
        }
        if(showedTraining)
        {
            return false;
        }
        showedTraining = true;
        return true;
    }

    bool UpdateSlot(int slot, KadaiProxy.PlayerKadai playerKadai, bool isTraining, int numKadaiSlot)
    {
        var hadKadai = playerKadai.kadai != null;
        // An achieved training entry is drawn as a normal slot, so it is enabled only within
        // numKadaiSlot.
        if (hadKadai && playerKadai.kadai.achieved)
        {
            isTraining = false;
        }

        Transform kadai = transform.FindChild("Slot" + slot);
        var hadConfigKadaiItem = playerKadai.kadai != null;

        // Example with numKadaiSlot 2: slots 1 and 2 are enabled. A training slot at 3 is also
        // enabled unless its kadai is achieved. Slots 4 to 6 are disabled.
        var isEnabled = isTraining || slot <= numKadaiSlot;

        var icon = kadai.FindChild("Icon");
        // The empty-slot icon appears only on an enabled slot without a kadai.
        kadai.FindChild("KadaiIconNone").gameObject.SetActive(!hadConfigKadaiItem && isEnabled);
        kadai.FindChild("KadaiNamePlate01").gameObject.SetActive(isEnabled);
        icon.gameObject.SetActive(isEnabled);

        var kadaiItem = icon.FindChild("KadaiItem");
        // Removes a KadaiItem child left by an earlier call before a new icon is made.
        if (kadaiItem != null)
        {
            GameObjectHelper.SafeDestroy(kadaiItem.gameObject);
        }

        if (hadConfigKadaiItem)
        {
            var configKadaiItem = playerKadai.configKadaiItem;
            kadai.FindChild("name").gameObject.GetComponent<UILabel>().text = configKadaiItem.name;
            KadaiItem.Create(icon.gameObject, playerKadai, false, false);
            kadai.FindChild("InTraining").gameObject.SetActive(playerKadai.kadai.inChallenge);
        }
        else
        {
            kadai.FindChild("name").gameObject.GetComponent<UILabel>().text = string.Empty;
            kadai.FindChild("InTraining").gameObject.SetActive(false);
        }
        // Returns whether the slot had a kadai.
        return hadConfigKadaiItem;
    }
}
