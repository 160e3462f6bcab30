using UnityEngine;

namespace Torravan
{
	/// <summary>
	/// The debug menu: the pages (debug panels) that scenes remove.
	/// </summary>
	public class DebugScrollMenu : SingletonMono<DebugScrollMenu>
	{
		/// <summary>
		/// Destroys the page.
		/// </summary>
		public void DelPage(GameObject page)
		{
			if (page != null)
			{
				Destroy(page);
			}
		}
	}
}
