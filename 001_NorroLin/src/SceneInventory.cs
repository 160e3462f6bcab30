/*
 * Runs the inventory screen. InitScene builds the header, footer, title bar and background,
 * fetches the local item list and fills a scroll view whose rows OnLoadItem fills from that list.
 * The back button marks the scene finished, and FinishScene then moves to the other-menu home
 * scene.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using FOX3api;
using Torravan;

/// <summary>
/// インベントリのシーン制御
/// </summary>
public class SceneInventory : SceneTop<SceneInventory> 
{
	GameObject ui;
	
	List<ItemProxy.InventoryInformation> inventoryInfoList;

	/// <summary>
	/// シーンの初期化時に実行する処理.
	/// </summary>
	protected override void InitScene()
	{
		ui = SingletonMono<SceneManager>.instance.GetNowSceneUI();
		
		//////////////////////////////////////////////////
		// ----- [UI] メニューヘッダー -----
		Header.MenuHeader.ShowInGameObject( ui, false );		//メニューヘッダーを表示.
		
		//////////////////////////////////////////////////
		// ----- [UI] フッター -----
		WidgetCommonFooter.Options options = new WidgetCommonFooter.Options();
		options.backButtonPressed = this.OnBackButtonPressed;
		WidgetCommonFooter.Create ( ui, options );
		
		//////////////////////////////////////////////////
		// ----- [UI] タイトルバー -----
		WidgetCommonTitleBar.Create( ui, "Icons_CoinItem", SingletonMono<LocalizationProxy>.instance.GetKey( "Inventory.ListHeader" ) );
		
		//////////////////////////////////////////////////
		// ----- [UI] BG -----
		SingletonMono<Menu.MenuBG>.instance.ShowBackground("Init/SingleFiles/BG/BG_Common03.png", false);
		
		// NumItems is taken from this list, so the indexes OnLoadItem receives stay valid only
		// while the list's count is unchanged.
		inventoryInfoList = SingletonMono<ItemProxy>.instance.GetLocalItems();
		
		InitList();
	}
	/// <summary>
	/// WidgetCommonScrollView を作成.
	/// </summary>
	void InitList()
	{
		GameObject listPanel = ui.transform.FindChild( "List/Panel" ).gameObject;
		
		//▼Noneは表示.
		bool isListMember = ( inventoryInfoList != null && 0 < inventoryInfoList.Count );
		
		// A null or empty list shows the None placeholder and creates no scroll view; otherwise
		// the placeholder is hidden.
		ui.transform.FindChild( "List/None" ).gameObject.SetActive( !isListMember );
		
		if( !isListMember )
		{
			return;
		}
		
		WidgetCommonScrollView.Options itemListOptions = new WidgetCommonScrollView.Options();
		// Each row reuses the present-box widget prefab, filled through WidgetPresentBox.
		itemListOptions.WidgetPrefabPath = "Prefabs/SceneUI/ScenePresentBox/WidgetPresent.prefab";
		itemListOptions.OnLoadItem = this.OnLoadItem;
		itemListOptions.NumItems = inventoryInfoList.Count;
		
		WidgetCommonScrollView.Create( listPanel.GetComponent<WidgetCommonScrollViewHelper>(), itemListOptions );
	}
	/// <summary>
	/// [Private] リストのアイテムをロードする時の処理.
	/// </summary>
	private void OnLoadItem( GameObject go, int itemNumber )
	{
		// itemNumber runs from 0 to NumItems minus 1 and selects the matching entry; the item's
		// description fills the title and its subdescription fills the text.
		ItemProxy.InventoryInformation info = inventoryInfoList[ itemNumber ];
		
		WidgetPresentBox.Options options = new WidgetPresentBox.Options();
		options.itemId = info.configItem.id;
		options.title = info.configItem.description;
		options.text = info.configItem.subdescription;
		options.amount = info.amount;
		
		WidgetPresentBox item = go.GetComponent<WidgetPresentBox>();
		item.Init( options );
	}
	/// <summary>
	/// [Private] 戻るボタン
	/// </summary>
	private void OnBackButtonPressed( object param )
	{
		// UpdateScene returns isFinish, so the scene ends on its next update and FinishScene
		// changes to nextSceneName.
		isFinish = true;
		nextSceneName = SceneManager.SceneName.HomeOtherMenu;
	}

	/// <summary>
	/// シーンの開始時に実行する処理.
	/// </summary>
	/// <returns>trueで終了.falseで処理が繰り返される.</returns>
	protected override bool UpdateScene()
	{
		return isFinish;
	}
	/// <summary>
	/// シーン破棄直前の処理.
	/// </summary>
	protected override void FinishScene()
	{
		SingletonMono<SceneManager>.instance.ChangeScene(nextSceneName, true);
	}
}
