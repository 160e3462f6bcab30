using UnityEngine;
using System.Collections.Generic;

namespace Torravan
{
	/// <summary>
	/// The debug menu: a list of pages (debug panels) that scenes add and remove.
	/// </summary>
	public class DebugScrollMenu : SingletonMono<DebugScrollMenu>
	{
		private List<GameObject> pages = new List<GameObject>();

		/// <summary>
		/// Removes the page from the menu and destroys it.
		/// </summary>
		public void DelPage(GameObject page)
		{
			pages.Remove(page);
			if (page != null)
			{
				Destroy(page);
			}
		}
	}
}
