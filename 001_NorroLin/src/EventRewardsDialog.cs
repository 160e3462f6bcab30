/*
 * Builds and shows a one-button list dialog of every reward carried by a set of event point
 * results. Create attaches the component, stores the points and loads the row prefab. Show then
 * opens the dialog. Its init callback fills the table with one row per item and per player. Its
 * close callback clears the showing flag and then runs the caller's callback. While a dialog from
 * this component is open, Show ignores further calls.
 */
using FOX3api;
using System;
using System.Collections.Generic;
using UnityEngine;
using Torravan;

using EventPoint = FOX3api.EventPoint;

public class EventRewardsDialog : MonoBehaviour
{
	/// <summary>
	/// Format key shared by item and player rows; the item description or the player name is passed
	/// in as its argument.
	/// </summary>
	private const string GradeRewardLocalizationKey = "Match.PointEvents.GrantReward";

	private bool m_IsShowingDialog;

	private List<EventPoint> m_EventPoints;
	private GameObject m_ItemPrefab;
	private UITable m_Table;

	public bool IsShowingDialog
	{
		get { return m_IsShowingDialog; }
	}

	public static EventRewardsDialog Create(GameObject go, List<EventPoint> eventPoints)
	{
		var self = go.AddComponent<EventRewardsDialog>();
		self.Init(eventPoints);
		return self;
	}

	private void Init(List<EventPoint> eventPoints)
	{
		m_EventPoints = eventPoints;

		// Loaded once per component and reused as the template for every row, items and players
		// alike.
		m_ItemPrefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneMatchTop/MatchGradeRewardItem.prefab");
	}

	public void Show(Action onCloseCallback)
	{
		// A call made while the dialog is open returns here, so its onCloseCallback is dropped and
		// never runs.
		if (m_IsShowingDialog)
		{
			return;
		}
		m_IsShowingDialog = true;
		var dialog = ListDialog.InitParam.Create(DialogBase.ButtonType.One, ListDialog.InitParam.defaultSize,
			SingletonMono<LocalizationProxy>.instance.GetKey("Match.PointEvents.Dialog.RewardTitle"),
			SingletonMono<LocalizationProxy>.instance.GetKey("Match.PointEvents.Dialog.RewardMessage"),
			null,
			SingletonMono<LocalizationProxy>.instance.GetKey("Common.Ok"), null,
			closeParam =>
			{
				DialogBase.CurrentClose();
				// The flag is cleared only after the dialog has closed, so IsShowingDialog stays
				// true until the OK button is handled.
				m_IsShowingDialog = false;
				if (onCloseCallback != null)
				{
					onCloseCallback();
				}
			},
			initParam =>
			{
				OnRewardDialogListInit((GameObject)initParam, m_EventPoints);
			}, "Normal",
			initParam =>
			{
				Reposition();
			});
		ListDialog.Create(gameObject, dialog).ChangeParentResident();
	}

	private void OnRewardDialogListInit(GameObject go, List<EventPoint> eventPoints)
	{
		// Kept so that Reposition, also called from the dialog's last callback, lays out this same
		// table.
		m_Table = go.transform.Find("Dialog/Scroll/ScrollView/Table").GetComponent<UITable>();

		// Rows come grouped by event point in list order, with items before players within each
		// point.
		for (int i = 0, iMax = eventPoints.Count; i < iMax; i++)
		{
			var eventPoint = eventPoints[i];
			if(eventPoint.items != null)
			{
				AddItems(m_Table.gameObject, m_ItemPrefab, eventPoint.items);
			}
			if (eventPoint.players != null)
			{
				AddPlayers(m_Table.gameObject, m_ItemPrefab, eventPoint.players);
			}
		}

		Reposition();
	}

	private void Reposition()
	{
		// Sorting is set to None before each layout so rows keep the order in which they were
		// added.
		m_Table.sorting = UITable.Sorting.None;
		m_Table.Reposition();
	}

	private static void AddItems(GameObject parent, GameObject prefab, List<int> itemIds)
	{
		for (int i = 0, iMax = itemIds.Count; i < iMax; i++)
		{
			AddItem(parent, prefab, itemIds[i]);
		}
	}

	private static void AddItem(GameObject parent, GameObject prefab, int id)
	{
		var item = SingletonMono<ItemProxy>.instance.GetInformationById(id);
		// An unknown id logs an error and adds no row, so the table can hold fewer rows than ids.
		if(item == null)
		{
			DebugUtils.LogError("Not found the item: id=" + id);
			return;
		}
		var go = NGUITools.AddChild(parent, prefab);
		var top = go.transform.Find("Top");
		var icon = top.Find("Icon");

		WidgetCommonItem.Create(icon.gameObject, new WidgetCommonItem.Options
		{
			itemId = (int)item.configItem.id
		});

		var label = top.Find("Label").GetComponent<UILabel>();
		label.text = SingletonMono<LocalizationProxy>.instance.GetKey(GradeRewardLocalizationKey, item.configItem.description);
	}

	private static void AddPlayers(GameObject parent, GameObject prefab, List<PlayerReturnType> playerReturnTypes)
	{
		for (int i = 0, iMax = playerReturnTypes.Count; i < iMax; i++)
		{
			AddPlayer(parent, prefab, playerReturnTypes[i]);
		}
	}

	private static void AddPlayer(GameObject parent, GameObject prefab, PlayerReturnType playerReturnType)
	{
		var player = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(playerReturnType.player.playerId);
		if(player == null)
		{
			DebugUtils.LogError("Not found the configPlayer: id=" + playerReturnType.player.playerId);
			return;
		}
		var go = NGUITools.AddChild(parent, prefab);
		var top = go.transform.Find("Top");
		var icon = top.Find("Icon");

		var playerItem = PlayerItem.Create(icon.gameObject, SingletonMono<PlayerProxy>.instance.ConvertPlayerRewardToPlayer(playerReturnType.player), null);
		playerItem.SetTapMode(PlayerListWindow.TapMode.NONE);

		var label = top.Find("Label").GetComponent<UILabel>();
		label.text = SingletonMono<LocalizationProxy>.instance.GetKey(GradeRewardLocalizationKey, player.name);
	}
}
