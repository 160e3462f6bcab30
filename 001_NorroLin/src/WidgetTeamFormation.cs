/*
 * Builds a scrollable picker of 20 formations from a prefab and reports taps on a formation other
 * than the current one. Init walks children F1 to F20, pairing child Fi with master-data entry i-1
 * and the thumbnail sprite numbered i, and hands the buttons to the scroller. OnClickFormation
 * compares the tapped definition's id with curFormationId, which callers can also set through
 * CurFormationId.
 */
using Torravan;
using FOX3api;

using UnityEngine;
using System.Collections.Generic;

public class WidgetTeamFormation : MonoBehaviour
{
	[SerializeField]
	public delegate void ButtonPressed(ConfigFormationDefinition formationDef);

	public struct Options
	{
		public ButtonPressed formationPressed;
	}

	const int NUM_FORMATIONS = 20;
	const int FORMS_PER_PAGE = 5;

	int curFormationId = 0;
	GameObject curFormationGo;
	Options options;

	public int CurFormationId{
		get{
			return this.curFormationId;
		}
		set{
			curFormationId = value;
		}
	}

	public static WidgetTeamFormation Create (GameObject parent, Options options)
	{
		GameObject prefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneTeamDeck/WidgetTeamFormation.prefab");
		GameObject go = NGUITools.AddChild(parent, prefab);
		go.name = "WidgetTeamFormation";
		// The widget starts hidden and sits 900 units below the parent's origin; showing and
		// moving it is left to the caller.
		go.SetActive(false);
		go.transform.localPosition = new Vector2(0f, -900f);
        
		WidgetTeamFormation widget = go.GetComponent<WidgetTeamFormation>();
		widget.Init(options);
		
		return widget;
	}

	public void Init(Options options)
	{
		this.options = options;

		GameObject scrollerObj = transform.FindChild("FormationScroller").gameObject;
		Scroller scroller = scrollerObj.GetComponent<Scroller>();

		ServerMasterDatabase masterDatabase = ServerMasterData.GetDatabase();
		List<SimpleSpriteButton> pages = new List<SimpleSpriteButton>();
		for(int i = 1; i <= NUM_FORMATIONS; i++){
			string goPath = "FormationScroller/Grid/F"+i.ToString();

			GameObject formationGo = transform.FindChild(goPath).gameObject;
			// The index is i-1 because the children are numbered from 1; the master formation list
			// must hold at least NUM_FORMATIONS entries.
			ConfigFormationDefinition formationDef = masterDatabase.ConfigFormation.configFormationDefinition[i-1];
			//common
			string thumbnailName = "TeamFormation_Formation"+i;

			UISprite formationImage = formationGo.transform.Find("Button").GetComponent<UISprite>();
			UIButton formationButton = formationGo.transform.Find("Button").GetComponent<UIButton>();

			formationImage.spriteName = thumbnailName;
			formationButton.normalSprite = thumbnailName;
			formationButton.pressedSprite = thumbnailName;


			formationGo.transform.Find("select_color").gameObject.SetActive(false);

            SimpleSpriteButton button = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(formationGo, OnClickFormation, formationDef);
			button.SetLabel(formationDef.name);
			pages.Add(button);
		}
		
		scroller.Init(pages);
	}

	public void OnClickFormation(object param)
	{
		ConfigFormationDefinition formationDef = (ConfigFormationDefinition)param;

		// A repeat tap on the selected formation is ignored, so the callback fires only on a
		// change: with id 3 current, tapping 3 does nothing, while tapping 5 stores 5 and then
		// notifies.
		if(formationDef.id == curFormationId){
			return;
		}

		curFormationId = formationDef.id;

		if(options.formationPressed != null){
			options.formationPressed(formationDef);
		}
	}
}
