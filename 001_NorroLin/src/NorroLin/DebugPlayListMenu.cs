/*
 * Drives a debug menu for choosing a continuous play list. Toggles set isOverWrite, an
 * offense/defense phase and a normal/reverse camera. The start-area button unpacks a MessagePack
 * table on its first click and then opens DebugAreaSelect, which calls UpdateAreaNoText when
 * closed. That call rebuilds an infinite scroll view with one row per play list in the area.
 * Clicking a row shows the row's names joined by commas and stores the list in selectedPlayList.
 * The public fields are the selections this menu exposes.
 */
using UnityEngine;
using System.Collections.Generic;
using Torravan;

namespace NorroLin
{
	public class DebugPlayListMenu : SingletonMono<DebugPlayListMenu>
	{
		public bool isOverWrite;
		
		public MatchDef.MatchPhase phase;

		public bool isNormalCamera;

		public class MenuScrollView : DebugMenuScrollView
		{
			public static MenuScrollView Create(GameObject go, List<GameObject> btnList)
			{
				MenuScrollView instance = go.AddComponent<MenuScrollView>();
				instance.Init(btnList, true);
				return instance;
			}
			
			public GameObject GetGrid()
			{
				return grid;
			}
		}

		public List<string> selectedPlayList;

		SimpleToggleButtonBase toggleOffense;
		SimpleToggleButtonBase toggleDefense;
		
		SimpleToggleButtonBase toggleNormalCamera;
		SimpleToggleButtonBase toggleReverseCamera;

		UILabel labelAreaNo;

		UILabel labelPlayList;

		MenuScrollView playListScrollView;

		/// <summary>
		/// Null until the first OnClickStartArea. Maps area number to item number to the list of
		/// scene names in that play list.
		/// </summary>
		Dictionary<int,Dictionary<int,List<string>>> allSceneList;

		public DebugAreaSelect debugAreaSelect;

		/// <summary>
		/// Set only when UpdatePlayList finds the area; both row callbacks look up their lists with
		/// it.
		/// </summary>
		int selectedAreaNo;

		GameObject infiniteScrollView;

		/// <summary>
		/// Area numbers below 1 are displayed as "--".
		/// </summary>
		readonly int startAreaNo = 1;

		public static DebugPlayListMenu Create(GameObject go)
		{
			DebugPlayListMenu instance = go.AddComponent<DebugPlayListMenu>();
			instance.Init();
			return instance;
		}

		void Init()
		{
			isOverWrite = false;
			phase = MatchDef.MatchPhase.Offense;
			isNormalCamera = true;

			// The area selector is added to this same GameObject, so its Pitch lookups search
			// under this menu's transform.
			debugAreaSelect = DebugAreaSelect.Create(gameObject,this);

			GameObject overWriteParent = transform.FindChild("OverWrite").gameObject;
			SimpleToggleButtonBase.Create(overWriteParent,OnOverWrite, isOverWrite);
			
			GameObject offensePatent = transform.FindChild("Attack/Offense").gameObject;
			toggleOffense = SimpleToggleButtonBase.Create(offensePatent, OnOffense, true);
			
			GameObject defensePatent = transform.FindChild("Attack/Defense").gameObject;
			toggleDefense = SimpleToggleButtonBase.Create(defensePatent, OnDefense, false);
			
			GameObject cameraNormalParent = transform.FindChild("Camera/Normal").gameObject;
			toggleNormalCamera = SimpleToggleButtonBase.Create(cameraNormalParent, OnNormalCamera, isNormalCamera);
			
			GameObject cameraReverseParent = transform.FindChild("Camera/Reverse").gameObject;
			toggleReverseCamera = SimpleToggleButtonBase.Create(cameraReverseParent, OnReverseCamera, !isNormalCamera);

			GameObject labelPlayParent = transform.FindChild("LabelPlayList").gameObject;

			labelPlayList = labelPlayParent.GetComponent<UILabel>();
			labelPlayList.text = string.Empty;

			GameObject labelAreaNoParent = transform.FindChild("LabelAreaNo").gameObject;
			
			labelAreaNo = labelAreaNoParent.GetComponent<UILabel>();
			// Shows "StartAreaNo:--". At this point UpdatePlayList returns early, because the
			// table is not loaded yet.
			UpdateAreaNoText(0);

			GameObject startAreaBtn = transform.FindChild("ButtonStartArea").gameObject;
			SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(startAreaBtn, OnClickStartArea);
		}


		void UnpackAllListData()
		{
			TextAsset file = BundleResource.Load<TextAsset>("Debug/NorroLin/ContinuousPlayList.bytes");
			MsgPack.ObjectPacker packer = new MsgPack.ObjectPacker();
			allSceneList = packer.Unpack<Dictionary<int, Dictionary<int, List<string>>>>(file.bytes);
		}


		public void OnLoadItemDelegate(GameObject go, int itemNumber)
		{
			// itemNumber is used as a key into the area's dictionary, so those keys must match the
			// item numbers the populator passes; the populator is told the area has areaList.Count
			// items.
			Dictionary<int,List<string>> areaList = allSceneList[selectedAreaNo];
			List<string> playList = areaList[itemNumber];

			SimpleSpriteButton simpleButton = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(go,OnClickPlayList,itemNumber);
			// When GetOrCreate returns a button that already exists on go, this call makes its
			// click report the current itemNumber.
			simpleButton.SetCallbackParam(itemNumber);

			string playListStr = CreatePlayListText(playList);

			simpleButton.SetLabel(playListStr);
		}

		void UpdatePlayList(int areaNo)
		{
			// An unloaded table or an unknown area leaves the previous scroll view and
			// selectedAreaNo untouched.
			if(allSceneList == null || !allSceneList.ContainsKey(areaNo)){
				return;
			}

			selectedAreaNo = areaNo;

			Dictionary<int,List<string>> areaList = allSceneList[areaNo];

			// The old scroll view is destroyed before the new one is created. The prefab's local
			// position is then reapplied to the new child.
			GameObjectHelper.Destroy(infiniteScrollView);

			GameObject infiniteScrollViewBase = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneNorroLin/Menu/ScrollView.prefab");
			Vector3 svPos = infiniteScrollViewBase.transform.localPosition;
			GameObject newScrollView = NGUITools.AddChild(gameObject, infiniteScrollViewBase);
			newScrollView.transform.localPosition = svPos;
			infiniteScrollView = newScrollView;

			UIScrollBar scrollBar;
			GameObject scrollBarParent = infiniteScrollView.transform.FindChild("ScrollBar").gameObject;
			scrollBar = scrollBarParent.GetComponent<UIScrollBar>();
			
			GameObject infiniteScrollerParent = infiniteScrollView.transform.FindChild("InfiniteScroller").gameObject;
			
			InfiniteListPopulator infiniteListPopulator = infiniteScrollerParent.GetComponent<InfiniteListPopulator>();
			infiniteListPopulator.OnLoadItem = OnLoadItemDelegate;
			infiniteListPopulator.InitTableView(areaList.Count,null,0,scrollBar);
		}

		public void UpdateAreaNoText(int areaNo)
		{
			labelAreaNo.text = "StartAreaNo:";

			// For example, 0 gives "StartAreaNo:--" and 3 gives "StartAreaNo:3".
			if(areaNo < startAreaNo){
				labelAreaNo.text  += "--";
			}else{
				labelAreaNo.text += areaNo;
			}

			// Choosing an area clears any previously chosen play list.
			labelPlayList.text = string.Empty;

			selectedPlayList = null;

			UpdatePlayList(areaNo);
		}

		void Update () {

		}

		public void OnOverWrite(bool flag)
		{
			isOverWrite = flag;
		}

		/// <summary>
		/// Together with OnDefense, this keeps exactly one phase toggle on. Switching Offense off
		/// while the phase is still Offense turns it back on. OnDefense sets phase before clearing
		/// this toggle, so a false here with phase Defense is left alone.
		/// </summary>
		void OnOffense(bool flag)
		{
			if(flag){
				phase = MatchDef.MatchPhase.Offense;
				toggleDefense.toggleButton.value = false;
			}else{
				if(phase == MatchDef.MatchPhase.Offense){
					toggleOffense.toggleButton.value = true;
				}
			}
		}

		void OnDefense(bool flag)
		{
			if(flag){
				phase = MatchDef.MatchPhase.Defense;
				toggleOffense.toggleButton.value = false;
			}else{
				if(phase == MatchDef.MatchPhase.Defense){
					toggleDefense.toggleButton.value = true;
				}
			}
		}
		
		/// <summary>
		/// Same exclusive pairing as the phase toggles, with isNormalCamera in place of phase.
		/// </summary>
		void OnNormalCamera(bool flag)
		{
			if(flag){
				isNormalCamera = true;
				toggleReverseCamera.toggleButton.value = false;
			}else{
				if(isNormalCamera){
					toggleNormalCamera.toggleButton.value = true;
				}
			}
		}

		void OnReverseCamera(bool flag)
		{
			if(flag){
				isNormalCamera = false;	
				toggleNormalCamera.toggleButton.value = false;
			}else{
				if(!isNormalCamera){
					toggleReverseCamera.toggleButton.value = true;
				}
			}
		}

		void OnClickAreaNo(object param)
		{
			int areaNo = (int)param;
			UpdateAreaNoText(areaNo);
		}

		void OnClickStartArea(object param)
		{
			// The table is unpacked synchronously only once, with CommMarkPanel shown for the
			// duration. Later clicks just reopen the area picker.
			if(allSceneList == null){
				SingletonMono<CommMarkPanel>.instance.SetDisp(true);
				UnpackAllListData();
				SingletonMono<CommMarkPanel>.instance.SetDisp(false);
			}

			debugAreaSelect.SetActive(true);
		}

		void OnClickPlayList(object param)
		{
			int itemIndex = (int)param;

			Dictionary<int,List<string>> areaList = allSceneList[selectedAreaNo];

			List<string> playList = areaList[itemIndex];

			string playListStr = CreatePlayListText(playList);

			labelPlayList.text = playListStr;

			selectedPlayList = playList;
		}

		/// <summary>
		/// ["a","b","c"] gives "a,b,c", and an empty list gives an empty string.
		/// </summary>
		string CreatePlayListText(List<string> list)
		{
			string ret = string.Empty;
			for(int i = 0; i < list.Count;i++)
			{
				ret += list[i];
				if(i < list.Count - 1){
					ret += ",";
				}
			}

			return ret;
		}

		/// <summary>
		/// Throws if the table has not been loaded yet or if areaNo is not a key.
		/// </summary>
		public Dictionary<int,List<string>> GetAreaSceneList(int areaNo)
		{
			return allSceneList[areaNo];
		}
	}
}
