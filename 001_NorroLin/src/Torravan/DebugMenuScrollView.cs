/*
 * Adds a scroll view over a given list of button objects, passing true to the base Init; each
 * frame it only clips those buttons.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Torravan
{
	public class DebugMenuScrollView : ScrollViewBase {

		public static DebugMenuScrollView Create(GameObject go, List<GameObject> btnList)
		{
			var comp = go.AddComponent<DebugMenuScrollView> ();
			comp.Init(btnList);
			return comp;
		}

		private void Init(List<GameObject> btnList)
		{
			base.Init (btnList, true);
		}

		public override void Update()
		{
			ClipSimpleButton();
		}
	}
}
