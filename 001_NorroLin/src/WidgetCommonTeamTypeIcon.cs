/*
 * Shows the child icon for a tactic type and can shift the widget depths of whatever is shown.
 */
using UnityEngine;
using System.Collections.Generic;
using FOX3api;

public class WidgetCommonTeamTypeIcon : MonoBehaviour
{
	Dictionary<ConfigTactic,string>	nameList	= new Dictionary<ConfigTactic,string>() {
		{ConfigTactic.STYLE01_INFERNO,	 "Type01"},
		{ConfigTactic.STYLE02_COMBINAZIONE,	 "Type02"},
		{ConfigTactic.STYLE03_VIRTUOSO,	 "Type03"},
		{ConfigTactic.EMPTY,	 "Type04"}
	};

	public void Setup(ConfigTactic type = ConfigTactic.STYLE01_INFERNO, bool isShowStyleText=true)
	{
		//全部非表示にする
		for(int i=0; i < transform.childCount; i++){
			transform.GetChild(i).gameObject.SetActive(false);
		}
		// A type missing from nameList leaves every child hidden.
		if(nameList.ContainsKey(type)){
			var obj = transform.FindChild(nameList[type]).gameObject;
			obj.SetActive(true);
			obj.transform.FindChild("TypeText").gameObject.SetActive( isShowStyleText );
		}
	}

	public void AdjustDepth( int depth )
	{
		// Passing false skips inactive children, so after Setup only the shown icon moves. The
		// offset is added, so two calls with 5 raise depth by 10.
		UIWidget[] widgets = GetComponentsInChildren<UIWidget>(false);

		for (int i = 0, imax = widgets.Length; i < imax; ++i)
		{
			widgets[i].depth += depth;
		}
	}
}
