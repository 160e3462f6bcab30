/*
 * Runs the free gacha shop screen. On init it shows a busy mark, loads home data and then gacha
 * events, sorts the groups that pass IsFreeGachaByGroupDetail into lists by category, and builds
 * one page per category before it reports init as done. Exactly two categories get a two-button
 * switch, and any other count gets a looping swipe footer. A plate press goes through a cost check
 * and a confirm dialog to a draw request, and the draw response sends the scene to the gacha
 * detail scene. bPushButton, calledWidget and drawInfo carry one press through these callbacks,
 * and isFinish ends the scene.
 */
using UnityEngine;

using System.Collections.Generic;

using Torravan;

public class SceneShopGachaFree : SceneTop<SceneShopGachaFree>
{
	// gacha info data
	public class GachaInfoFree
	{
		public int groupId; // gacha group = event
		/// <summary>
		/// Taken from the group's first gacha meta id, and gachaConfigMeta is that event's first
		/// meta; see MakeEventData.
		/// </summary>
		public FOX3api.ClientGachaEvent gachaEvent;
		public FOX3api.GachaConfigMeta gachaConfigMeta;
		public string eyeCatcher;
		public FOX3api.ConfigGachaCategoryType categoryType;
	}

	/// <summary>
	/// Filled by MakeEventData and sorted by priority. Its key count sets how many pages MakePages
	/// builds, so every key added through GetGachaInfoList adds a page.
	/// </summary>
	private Dictionary<FOX3api.ConfigGachaCategoryType, List<GachaInfoFree>> gachaInfoList;
	/// <summary>
	/// Category for each page index, in the dictionary's enumeration order. MakeEventData builds
	/// it, so it must run before MakePages, GetPageNoFromCategory and OnSwipeChanged.
	/// </summary>
	private FOX3api.ConfigGachaCategoryType[] categoryTable;

	#region
	private GameObject[] pageTable;
	private GameObject campaignObj;
	private UILabel uiLabelCampaign;
	private WidgetCommonTitleBar widgetCommonTitleBar;
	private int nowFooterPage;
	#endregion

	/// <summary>
	/// Static, so the last viewed category lasts after the scene is left and entered again;
	/// OnSwipeChanged updates it and MakePages opens on its page.
	/// </summary>
	public static FOX3api.ConfigGachaCategoryType selectPageCategory = FOX3api.ConfigGachaCategoryType.POINTS;

	/// <summary>
	/// Polled by IsFinishInitScene and set only in EndPrepEnd, after the pages exist.
	/// </summary>
	private bool bPrepEnd;
	private FOX3api.GachaDrawOutDto resGachaDraw;
	private GameObject ui;
	/// <summary>
	/// Press lock, cleared on cancel, on a failed draw, on the no-cost dialog and on the draw
	/// result; while it is set, plate presses and the back button are ignored.
	/// </summary>
	private bool bPushButton;

	/// <summary>
	/// Starts the async chain of home data and then events. The resident detail assets created here
	/// are freed in FinishScene unless the next scene is the detail scene.
	/// </summary>
	protected override void InitScene()
	{
		bPrepEnd = false;
		ui = SceneManager.instance.GetNowSceneUI();
		Header.MenuHeader.ShowInGameObject(ui, false);
		Menu.MenuBG.instance.ShowBackground("Init/SingleFiles/BG/BG_Common03.png", false);

		// Until the tutorial is done, the screen always opens on the TICKET category.
		selectPageCategory = (TutorialProxy.instance.IsTutorialFinished) ? selectPageCategory : FOX3api.ConfigGachaCategoryType.TICKET;

		PrepRequest();

		SceneShopGachaDetail.CreateResidentAsset();
	}

	protected override bool IsFinishInitScene()
	{
		if (bPrepEnd)
		{
			return true;
		}
		return false;
	}

	protected override bool UpdateScene()
	{
		if (isFinish)
		{
			return true;
		}
		return false;
	}

	protected override void FinishScene()
	{
		// Removes this scene's handler so later gacha responses don't reach it.
		GachaProxy.instance.SetCompleteCallback(null);

		if (nextSceneName != SceneManager.SceneName.ShopGachaDetail)
		{
			SceneShopGachaDetail.FreeResidentAsset();
		}
		SceneManager.instance.ChangeScene(nextSceneName);
	}

	private void PrepRequest()
	{
		bPrepEnd = false;
		CommMarkPanel.instance.SetDisp(true);

		RequestGetHome();
	}

	private void EndPrepEnd()
	{
		CommMarkPanel.instance.SetDisp(false);
		bPrepEnd = true;
	}

	private void RequestGetEvent()
	{
		// The handler is registered before the load so the get_events response reaches
		// ProxyCallback; it stays registered for the later gacha_draw response.
		GachaProxy.instance.SetCompleteCallback(ProxyCallback);
		GachaProxy.instance.LoadGachaEvents();
	}

	private void ProxyCallback(HttpCommand command, FOX3api.BaseDto dto)
	{
		switch (command)
		{
			case HttpCommand.get_events:
				// Order matters: MakeEventData builds gachaInfoList and categoryTable, MakePages
				// reads them, and only then does EndPrepEnd let init finish.
				MakeEventData();
				MakePages();
				EndPrepEnd();
				break;

			case HttpCommand.gacha_draw:
				resGachaDraw = (dto as FOX3api.GachaDrawOutDto);
				// The response is also stored on GachaProxy, where it remains available after this
				// scene ends.
				GachaProxy.instance.ResGachaDraw = resGachaDraw;
				GachaResultPage();
				break;
		}
	}

	// request
	private void RequestGetHome()
	{
		HomeProxy.instance.SetCompleteCallback(HomeProxyCallback);
		HomeProxy.instance.GetHomeData();
	}

	/// <summary>
	/// Ignores the command and dto, so any completion of the home request goes on to load events.
	/// </summary>
	private void HomeProxyCallback(HttpCommand command, FOX3api.BaseDto baseDto)
	{
		RequestGetEvent();
	}

	/// <summary>
	/// Ascending priority by subtraction: with priority 1 against 5 the result is -4, so the first
	/// entry sorts ahead.
	/// </summary>
	private int GachaInfoCompareByPriority(GachaInfoFree a, GachaInfoFree b)
	{
		return a.gachaEvent.eventMeta.priority - b.gachaEvent.eventMeta.priority;
	}

	/// <summary>
	/// Creates the dictionary and an empty list on demand, so asking for an absent category adds it
	/// as a key.
	/// </summary>
	private List<GachaInfoFree> GetGachaInfoList(FOX3api.ConfigGachaCategoryType catetoryType)
	{
		if (gachaInfoList == null)
		{
			gachaInfoList = new Dictionary<FOX3api.ConfigGachaCategoryType, List<GachaInfoFree>>();
		}

		if (!gachaInfoList.ContainsKey(catetoryType))
		{
			var t = new List<GachaInfoFree>();
			gachaInfoList.Add(catetoryType, t);
		}

		return gachaInfoList[catetoryType];
	}

	private void MakePages()
	{
		var pages = gachaInfoList.Count;

		// campaign
		var trans = ui.transform.FindChild("Campaign");
		campaignObj = trans.gameObject;
		uiLabelCampaign = trans.FindChild("Label").GetComponent<UILabel>();
		uiLabelCampaign.text = string.Empty;
		campaignObj.SetActive(false);

		// header
		widgetCommonTitleBar = WidgetCommonTitleBar.Create(ui, "Icons_Scout", string.Empty);
		// Falls back to page 0 when the saved category has no page. For example, saved POINTS with
		// only TICKET and COINS loaded gives -1, which becomes 0.
		nowFooterPage = GetPageNoFromCategory(selectPageCategory);

		if (nowFooterPage < 0)
		{
			nowFooterPage = 0;
		}

		pageCtrlTable = new GachaFreePageCtrl[pages];
		pageTable = new GameObject[pages];

		var pagePrefab = Torravan.BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneShopGachaFree/GachaFreePage.prefab");
		var parent = ui.transform.FindChild("SwipePage").gameObject;

		for (var i = 0; i < pages; ++i)
		{
			pageTable[i] = NGUITools.AddChild(parent, pagePrefab);
			// With {1:D2}, page 3 is named like GachaFreePage_03.
			pageTable[i].name = string.Format("{0}_{1:D2}", pagePrefab.name, i);

			pageCtrlTable[i] = pageTable[i].GetComponent<GachaFreePageCtrl>();
			var option = new GachaFreePageCtrl.Options();
			option.pageNo = i;
			option.categoryType = categoryTable[i];
			option.infoList = GetGachaInfoList(option.categoryType);
			// Opens on the plate of selectGachaEventId if this category holds it, otherwise on 0.
			option.startNo = SearchSelectPageNoInInfoList(option.infoList);
			pageCtrlTable[i].Setup(option);

			// tutorial
			if (i == 0)
			{
				SingletonMono<TutorialHelper>.instance.ProgressTutorialIfTutorialMode(pageCtrlTable[i].tutorialHighlightArea);
			}

			// Every page starts hidden; the switch button or the swipe footer then shows the
			// current one.
			pageTable[i].SetActive(false);
		}

		if (pages == 2)
		{
			var parentSwitchButton = ui.transform.FindChild("SwitchButtonParent").gameObject;

			// Page index 1 is the right button, so any saved page other than 0 selects it.
			var selectRight = !(nowFooterPage == 0);
			WidgetCommonSwitchButton.Create(parentSwitchButton,
				new WidgetCommonSwitchButton.Options()
				{
					LeftButtonSpriteName = GetCatetoryTypeIconName(categoryTable[0]),
					LeftButtonText = GetCategoryTypeName(categoryTable[0]),

					RightButtonSpriteName = GetCatetoryTypeIconName(categoryTable[1]),
					RightButtonText = GetCategoryTypeName(categoryTable[1]),

					ToggleCallback = isRight => {
						var target = isRight ? 1 : 0;
						// Updates the title and the saved category first, then swaps which of the
						// two pages is visible.
						OnSwipeChanged(target, nowFooterPage, null, null);
						pageTable[0].SetActive(!isRight);
						pageTable[1].SetActive(isRight);
					},
					IsRightButtonSelected = selectRight,
				}
			);

			pageTable[0].SetActive(!selectRight);
			pageTable[1].SetActive(selectRight);

			// Sets the title bar for the starting page, because the switch doesn't call the toggle
			// callback for its initial state.
			OnSwipeChanged(nowFooterPage, nowFooterPage, null, null);

			WidgetCommonFooter.Options options = new WidgetCommonFooter.Options();
			options.backButtonPressed = OnBackButtonCallBack;
			WidgetCommonFooter.Create(ui, options);
		}
		else
		{
			// swipeFooter is only created here, so in the two-page case SwipeFooterEnable does
			// nothing.
			var option = new SwipeFooter.Options();
			option.useFade = true;
			option.usePager = true;
			option.dispPlateNum = pages;
			option.pageTable = new GameObject[pages];
			option.platePathTable = new string[pages];
			option.startNo = nowFooterPage;
			option.pageTable = pageTable;
			for (int i = 0; i < pages; ++i)
			{
				// Every footer plate uses the same prefab, and OnSwipeSetup sets each one's title.
				option.platePathTable[i] = "Prefabs/SceneUI/SceneShopGachaFree/GachaFreeSwipeFooterPlate.prefab";
			}
			option.callbackChange = OnSwipeChanged;
			option.callbackSetupPlate = OnSwipeSetup;
			option.backButtonPressed = OnBackButtonCallBack;
			option.loop = true;

			swipeFooter = SwipeFooter.Create(ui, option);

			// during tutorial, disable swipe.
			if(!TutorialProxy.instance.IsTutorialFinished)
			{
				swipeFooter.SetEnabled(false);
			}
		}
	}

	/// <summary>
	/// Linear search over categoryTable. It returns -1 when the table hasn't been built or holds no
	/// such category.
	/// </summary>
	private int GetPageNoFromCategory(FOX3api.ConfigGachaCategoryType categoryType)
	{
		if (categoryTable == null)
		{
			return -1;
		}

		for (var i = 0; i < categoryTable.Length; ++i)
		{
			if (categoryTable[i] == categoryType)
			{
				return i;
			}
		}

		return -1;
	}

	/// <summary>
	/// For each group that passes the free check, builds one GachaInfoFree and adds it to its
	/// category's list. If there are no group details it returns before categoryTable is built.
	/// </summary>
	private void MakeEventData()
	{
		// group detail
		Dictionary<int, FOX3api.GachaEventGroupDetail> groupDetailsDict = GachaProxy.instance.GetDictOfEventGroupDetails();
		if (gachaInfoList == null)
		{
			gachaInfoList = new Dictionary<FOX3api.ConfigGachaCategoryType, List<GachaInfoFree>>();
		}
		if (groupDetailsDict == null)
		{
			return;
		}

		// loop
		foreach (var e in groupDetailsDict)
		{
			var groupDetail = e.Value;

			bool isTarget = GachaProxy.instance.IsFreeGachaByGroupDetail(groupDetail);
			if (!isTarget)
			{
				continue;
			}


			// category
			var gachaInfos = GetGachaInfoList(groupDetail.categoryType);

			var info = new GachaInfoFree();
			info.groupId = groupDetail.id;
			info.categoryType = groupDetail.categoryType;

			// Only the group's first gacha meta id and that event's first meta are used.
			info.gachaEvent = GachaProxy.instance.GetClientGachaEventById(groupDetail.gachaMetaIds[0]);
			info.gachaConfigMeta = info.gachaEvent.metas[0];
			info.eyeCatcher = groupDetail.eyeCatcher;

			gachaInfos.Add(info);
		}

		categoryTable = new FOX3api.ConfigGachaCategoryType[gachaInfoList.Count + 1];
		var j = 0;
		// Page order follows the dictionary's enumeration order, and each category's plates are
		// sorted here by event priority.
		foreach (var e in gachaInfoList)
		{
			categoryTable[j] = e.Key;
			e.Value.Sort(GachaInfoCompareByPriority);
			++j;
		}

		DebugUtils.Log("cnv");
	}


	// gacha page
	private void GachaResultPage()
	{
		bPushButton = false;
		calledWidget.CancelPressed();

		Debug.Log("** HttpGachaDrawResponse **");

		var NUMBER = resGachaDraw.players.Count;

		DebugUtils.Log("NUM=" + NUMBER);

		var msg = "Num:" + NUMBER;
		for (var i = 0; i < NUMBER; ++i)
		{
			msg += "\n" + i + " playerId=" + GetPlayerIdFromGachaResponse(i);
		}

		DebugUtils.Log(msg);

		isFinish = true;
		Torravan.TransitionManager.instance.PlayLoadingAnimation();
		nextSceneName = SceneManager.SceneName.ShopGachaDetail;
	}

	/// <summary>
	/// Returns -1 for no response, no player list or an out-of-range index. For example, with 3
	/// players, index 3 gives -1.
	/// </summary>
	private int GetPlayerIdFromGachaResponse(int index)
	{
		if (resGachaDraw == null)
		{
			return -1;
		}

		if (resGachaDraw.players == null)
		{
			return -1;
		}

		if (resGachaDraw.players.Count <= index)
		{
			return -1;
		}

		return resGachaDraw.players[index].player.playerId;
	}

	/// <summary>
	/// Shared by the swipe footer and the two-button switch. Only the new page index is used; it
	/// records the page and the saved category and retitles the header.
	/// </summary>
	private void OnSwipeChanged(int now, int pre, GameObject nowObj, GameObject prevObj)
	{
		nowFooterPage = now;

		if (categoryTable != null)
		{
			selectPageCategory = categoryTable[nowFooterPage];
		}

		widgetCommonTitleBar.SetText(GetCategoryTypeName(categoryTable[nowFooterPage]));
		widgetCommonTitleBar.SetSpriteName(GetCatetoryTypeIconName(categoryTable[nowFooterPage]));
	}

	/// <summary>
	/// Every listed category and the fallback return the same sprite name.
	/// </summary>
	private string GetCatetoryTypeIconName(FOX3api.ConfigGachaCategoryType categoryType)
	{
		switch (categoryType)
		{
			case FOX3api.ConfigGachaCategoryType.COINS:
				return "Icons_Scout";
			
			case FOX3api.ConfigGachaCategoryType.PLAYER:
				return "Icons_Scout";
			
			case FOX3api.ConfigGachaCategoryType.POINTS:
				return "Icons_Scout";
			
			case FOX3api.ConfigGachaCategoryType.TICKET:
				return "Icons_Scout";
		}
		return "Icons_Scout";
	}

	/// <summary>
	/// Localized header name; a category not listed gives an empty string.
	/// </summary>
	private string GetCategoryTypeName(FOX3api.ConfigGachaCategoryType categoryType)
	{
		switch (categoryType)
		{
			case FOX3api.ConfigGachaCategoryType.COINS:
				return SingletonMono<LocalizationProxy>.instance.GetKey("GachaTop.Header.Category.COINS");
			
			case FOX3api.ConfigGachaCategoryType.PLAYER:
				return SingletonMono<LocalizationProxy>.instance.GetKey("GachaTop.Header.Category.PLAYER");
			
			case FOX3api.ConfigGachaCategoryType.POINTS:
				return SingletonMono<LocalizationProxy>.instance.GetKey("GachaTop.Header.Category.POINTS");
			
			case FOX3api.ConfigGachaCategoryType.TICKET:
				return SingletonMono<LocalizationProxy>.instance.GetKey("GachaTop.Header.Category.TICKET");
		}
		return string.Empty;
	}


	/// <summary>
	/// Labels the footer plate at index no with its page's category name.
	/// </summary>
	private void OnSwipeSetup(int no, GameObject obj)
	{
		var label = obj.transform.FindChild("TitleLabel").gameObject.GetComponent<UILabel>();
		label.text = GetCategoryTypeName(categoryTable[no]);
	}

	/// <summary>
	/// Ignored during a press or once the scene is finishing; otherwise it ends the scene toward
	/// Home.
	/// </summary>
	void OnBackButtonCallBack(System.Object param)
	{
		if (bPushButton)
		{
			return;
		}
		if (isFinish)
		{
			return;
		}

		isFinish = true;

		nextSceneName = SceneManager.SceneName.Home;
	}

	private GachaFreePageCtrl[] pageCtrlTable;
	/// <summary>
	/// The plate of the current press, whose pressed flag is cleared whenever the press ends.
	/// </summary>
	private WidgetGachaFreePlate calledWidget;
	/// <summary>
	/// Snapshot of the plate's gacha, taken when the confirm dialog opens and cleared in
	/// OnClickConfirmDialog.
	/// </summary>
	private DrawInfo drawInfo;

	// gacha press
	public void OnClickGachaFree(WidgetGachaFreePlate widget)
	{
		if (bPushButton)
		{
			return;
		}
		bPushButton = true;
		calledWidget = widget;

		SwipeFooterEnable(false);

		// draw
		int costAmount = calledWidget.options.gachaInfo.gachaConfigMeta.costAmount;
		FOX3api.ConfigCostType costType = calledWidget.options.gachaInfo.gachaConfigMeta.costType;
		GachaInfoFree info = calledWidget.options.gachaInfo;

		// A negative balance counts as 0, so the check and the dialog never show less than zero.
		long currentPoint = System.Math.Max(UserProxy.instance.GetLocalCurrency(costType, info.gachaConfigMeta.costTicketType), 0L);

		var isDialog = CheckAndCallDialogGachaDraw(this.gameObject, SingletonMono<LocalizationProxy>.instance.GetKey("GachaTop.NoCostDialog.Title"),
					SingletonMono<LocalizationProxy>.instance.GetKey("GachaTop.NoCostDialog.ForFreeMessage", info.gachaConfigMeta.noCostText),
					currentPoint, costAmount, OnClickNoCostFreeDialog);

		/// tutorial
		DialogBase.ButtonType buttonType = TutorialProxy.instance.IsTutorialFinished ? DialogBase.ButtonType.Two : DialogBase.ButtonType.Tutorial;

		if (isDialog)
		{
			drawInfo = new DrawInfo(info.groupId, info.gachaEvent, info.gachaConfigMeta, info.categoryType);
			var option = NormalDialog.InitParam.Create(buttonType, DialogBase.InitParam.defaultSize,
					SingletonMono<LocalizationProxy>.instance.GetKey("GachaTop.Confirm.Title"),
					SingletonMono<LocalizationProxy>.instance.GetKey("GachaTop.Confirm.Message",
					costAmount.ToString(), SingletonMono<ShopProxy>.instance.GetCostTypeString(costType),
					currentPoint.ToString(), (currentPoint - costAmount).ToString()),
					SingletonMono<LocalizationProxy>.instance.GetKey("Common.No"),
					SingletonMono<LocalizationProxy>.instance.GetKey("Common.Ok"),
					SingletonMono<LocalizationProxy>.instance.GetKey("Common.Yes"),
					OnClickConfirmDialog, OnClickConfirmDialog);
			NormalDialog.Create(this.gameObject, option);

			// tutorial update
			SingletonMono<TutorialHelper>.instance.ProgressTutorialIfTutorialMode();
		}
	}

	private void OnClickConfirmDialog(System.Object param)
	{
		// The dialog passes the pressed button as an int.
		DialogBase.ButtonPosition position = (DialogBase.ButtonPosition)((int)param);
		// tutorial
		if (drawInfo == null)
		{
			// Without drawInfo, any button acts as a cancel.
			position = DialogBase.ButtonPosition.Left;
		}

		switch (position)
		{
			case DialogBase.ButtonPosition.Right:
				DialogBase.CurrentClose();
				// Must run before drawInfo is cleared below, since RequestGachaDraw reads it.
				RequestGachaDraw();
				break;

			case DialogBase.ButtonPosition.Left:
			case DialogBase.ButtonPosition.Center:
			default:
				bPushButton = false;
				calledWidget.CancelPressed();
				SwipeFooterEnable(true);
				break;
		}

		drawInfo = null;
	}

	/// <summary>
	/// The failure handler is registered before the request. Success comes back through
	/// ProxyCallback as gacha_draw.
	/// </summary>
	private void RequestGachaDraw()
	{
		int eventId = drawInfo.gachaEvent.eventMeta.eventId;
		int gachaId = drawInfo.gachaEvent.id;
		bool isWithOutOwnGacha = false;

		// error.
		GachaProxy.instance.SetFailedCallback(ErrorCallbackGachaDraw);
		GachaProxy.instance.WithdrawGacha(eventId, gachaId, drawInfo.categoryType, drawInfo.gachaConfigMeta, drawInfo.groupId, isWithOutOwnGacha);
	}

	/// <summary>
	/// errorによるブロックの解除
	/// </summary>
	/// <param name="param"></param>
	private void ErrorCallbackGachaDraw(System.Object param)
	{
		if (calledWidget != null)
		{
			calledWidget.CancelPressed();
		}
		bPushButton = false;
		SwipeFooterEnable(true);
	}

	class DrawInfo
	{
		public FOX3api.ClientGachaEvent gachaEvent;
		public FOX3api.GachaConfigMeta gachaConfigMeta;
		public FOX3api.ConfigGachaCategoryType categoryType;
		public int groupId;
		public DrawInfo(int groupId, FOX3api.ClientGachaEvent gachaEvent, FOX3api.GachaConfigMeta gachaConfigMeta, FOX3api.ConfigGachaCategoryType categoryType)
		{
			this.gachaEvent = gachaEvent;
			this.gachaConfigMeta = gachaConfigMeta;
			this.categoryType = categoryType;
			this.groupId = groupId;
		}
	}

	/// <summary>
	/// Closes the not-enough-balance dialog and releases the press lock and the footer.
	/// </summary>
	private void OnClickNoCostFreeDialog(System.Object param)
	{
		DialogBase.CurrentClose();
		SwipeFooterEnable(true);
		calledWidget.CancelPressed();
		bPushButton = false;
	}

	private string GetUrlByCategoryType()
	{
		return Torravan.SingletonMono<GachaProxy>.instance.GetWebViewURL(categoryTable[nowFooterPage]);
	}

	// swipe lock
	bool swipeFooterKeepEnabled = false;
	SwipeFooter swipeFooter = null;
	/// <summary>
	/// Disabling acts only on an enabled footer and keeps SetEnabled's result; enabling acts only
	/// on a disabled footer and restores that kept value. During the tutorial the footer starts
	/// disabled, so a disable call does nothing and the enable writes the initial false.
	/// </summary>
	public void SwipeFooterEnable(bool sw)
	{
		if (swipeFooter == null)
		{
			return;
		}

		if (sw)
		{
			if (swipeFooter.GetEnabled() == false)
			{
				swipeFooter.SetEnabled(swipeFooterKeepEnabled);
			}
		}
		else
		{
			if (swipeFooter.GetEnabled() == true)
			{
				swipeFooterKeepEnabled = swipeFooter.SetEnabled(false);
			}
		}
	}

	/// <summary>
	/// depends event meta priority. if this param is -1 then do not seach selected.
	/// ex start no.
	/// </summary>
	public static int selectGachaEventId = -1;

	/// <summary>
	/// Returns the index of the plate whose event id matches and resets the id to -1, so it applies
	/// once. It returns 0 when no id is set, when the list is null or when nothing matches, and it
	/// keeps the id in that last case.
	/// </summary>
	private int SearchSelectPageNoInInfoList(List<GachaInfoFree> infoList)
	{
		if (selectGachaEventId < 0)
		{
			return 0;
		}

		if (infoList == null)
		{
			return 0;
		}

		var size = infoList.Count;
		for (var i = 0; i < size; ++i)
		{
			if (infoList[i].gachaEvent.id == selectGachaEventId)
			{
				selectGachaEventId = -1;
				return i;
			}
		}

		return 0;
	}

	/// <summary>
	/// draw
	/// </summary>
	/// <param name="parent"></param>
	/// <param name="title"></param>
	/// <param name="text"></param>
	/// <param name="currentPoint">item amount</param>
	/// <param name="costAmount"></param>
	/// <param name="callback"></param>
	/// <returns></returns>
	public static bool CheckAndCallDialogGachaDraw(GameObject parent, string title, string text, long currentPoint, long costAmount, SimpleButtonBase.buttonCallBack callback)
	{
		if (currentPoint < costAmount)
		{
			var option = DialogOk.InitParam.Create(DialogBase.InitParam.defaultSize, title, text, callback, null, "Normal", null);
			DialogOk.Create(parent, option);
			return false;
		}
		return true;
	}
}
