/*
 * Shows a one-button list dialog of bonus rewards and fills its table with one row per entry.
 * Create attaches the component to a GameObject and loads the row prefab, so Show should be called
 * on an instance made through Create. When the list part of the dialog is initialised,
 * OnRewardDialogListInit walks the given entries in order. Each id goes to AddItem if the item
 * proxy recognises it, otherwise to AddPlayer if the player proxy does, and otherwise it is logged
 * and skipped. Both helpers clone the same prefab under the table and fill its Icon and Label
 * children.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Torravan;
using FOX3api;

public class GachaOmakeItemsDialog : MonoBehaviour
{
	/// <summary>
	/// Row prefab loaded once in Init and cloned for every reward row; it is assigned nowhere else,
	/// so an instance not made through Create keeps it null.
	/// </summary>
	private GameObject m_ItemPrefab;

	/// <summary>
	/// Both item and player rows use this format key, passing the item description or the player
	/// name as its argument.
	/// </summary>
	private const string GradeRewardLocalizationKey = "Match.Quest.League.GradeReward";

	public static GachaOmakeItemsDialog Create(GameObject go)
	{
		GachaOmakeItemsDialog script = go.AddComponent<GachaOmakeItemsDialog>();
		// Init runs before the instance is returned, so the prefab is loaded before any Show call.
		script.Init ();
		return script;
	}

	private void Init()
	{
		this.m_ItemPrefab = BundleResource.Load<GameObject>( "Prefabs/SceneUI/SceneMatchTop/MatchGradeRewardItem.prefab" );
	}

	public void Show( List<ConfigItem> items, Action onCloseCallback ){
	
		ListDialog.InitParam dialogParam =
			ListDialog.InitParam.Create(DialogBase.ButtonType.One,
				ListDialog.InitParam.defaultSize,
				SingletonMono<LocalizationProxy>.instance.GetKey("Gacha.Omake.Dialog.RewardTitle"),
				SingletonMono<LocalizationProxy>.instance.GetKey("Gacha.Omake.Dialog.RewardMessage"),
				null,
				SingletonMono<LocalizationProxy>.instance.GetKey("Common.Ok"),
				null,
				delegate {
					// The OK button closes the current dialog first, then runs the caller's
					// callback only if one was given.
					DialogBase.CurrentClose();
					if( onCloseCallback != null ){
						onCloseCallback();
					}
				},
				delegate(object initParam) {
					// The dialog passes its root object untyped; items is captured from Show, so
					// rows are built only once the list exists.
					OnRewardDialogListInit((GameObject)initParam, items);
				},
				"Normal");

		ListDialog dialog = ListDialog.Create(this.gameObject, dialogParam);
		dialog.ChangeParentResident();
	}

	private void OnRewardDialogListInit(GameObject go, List<ConfigItem> configItems)
	{
		// Rows are added under this table; if the path does not match the dialog hierarchy,
		// FindChild returns null and the GetComponent call throws.
		var dialog = go.transform.FindChild ("Dialog/Scroll/ScrollView/Table").GetComponent<UITable> ();

		for (int i = 0, n = configItems.Count; i < n; ++i ){

			int id = configItems[i].id;
			// Item ids are checked before player ids, so an id known to both proxies is shown as
			// an item.
			if (SingletonMono<ItemProxy>.instance.IsConfigItem(id)) {
				AddItem (dialog.gameObject, this.m_ItemPrefab, id);
			}
			else if( SingletonMono<PlayerProxy>.instance.IsConfigPlayer( id ))
			{
				AddPlayer(dialog.gameObject, this.m_ItemPrefab, id);
			}
			else {
				// An unknown id adds no row, and the remaining entries are still shown.
				DebugUtils.LogError ("Not found the omakeItem: id=" + id);
			}
		}

		// With sorting off, rows keep the order of the input list; Reposition then lays them out.
		dialog.sorting = UITable.Sorting.None;
		dialog.Reposition ();
	}

	/// <summary>
	/// Clones the prefab under the table, draws the item icon into Top/Icon through
	/// WidgetCommonItem, and writes the localized line with the item description into Top/Label.
	/// </summary>
	private static void AddItem( GameObject parent, GameObject prefab, int id )
	{
		var info = SingletonMono<ItemProxy>.instance.GetInformationById( id );
		var go = NGUITools.AddChild (parent, prefab );
		var top = go.transform.FindChild ("Top");
		{			
			var icon = top.FindChild( "Icon" );
			WidgetCommonItem.Options op = new WidgetCommonItem.Options{
				itemId = info.configItem.id
			};
			WidgetCommonItem.Create(icon.gameObject, op);
		}
		{
			var label = top.FindChild( "Label" );
			var labelC = label.GetComponent<UILabel>();
			labelC.text = SingletonMono<LocalizationProxy>.instance.GetKey( GradeRewardLocalizationKey, info.configItem.description);
		}
	}

	/// <summary>
	/// Same layout as AddItem, but the icon is a non-tappable PlayerItem built from the config
	/// player converted with the argument 1, and the label uses the player's name.
	/// </summary>
	private static void AddPlayer( GameObject parent, GameObject prefab, int id )
	{
		var player = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId( id );
		var go = NGUITools.AddChild (parent, prefab );
		var top = go.transform.FindChild ("Top");
		{			
			var icon = top.FindChild( "Icon" );
			Player p = SingletonMono<PlayerProxy>.instance.ConvertConfigPlayerToPlayer( player, 1);
			var item = PlayerItem.Create( icon.gameObject, p, null);
			item.SetTapMode( PlayerListWindow.TapMode.NONE );
		}
		{
			var label = top.FindChild( "Label" );
			var labelC = label.GetComponent<UILabel>();
			labelC.text = SingletonMono<LocalizationProxy>.instance.GetKey( GradeRewardLocalizationKey, player.name );
		}
	}
}
