using UnityEngine;

namespace RendaLor
{
	/// <summary>
	/// Base of the pages of the home screen and of the match screens.
	/// </summary>
	public abstract class GameMenuBase : MonoBehaviour
	{
		/// <summary>
		/// Fills the page once the home data has arrived.
		/// </summary>
		public virtual void Setup()
		{
		}

		/// <summary>
		/// Builds the page's banners once the events have arrived.
		/// </summary>
		public virtual void BuildHomeBanners()
		{
		}

		/// <summary>
		/// False while the page still loads, e.g. banner images.
		/// </summary>
		public virtual bool IsMenuReady()
		{
			return true;
		}

		/// <summary>
		/// Prepares the page before it comes on screen; true when it can be shown.
		/// </summary>
		public virtual bool PreparePageIn()
		{
			return true;
		}
	}
}
