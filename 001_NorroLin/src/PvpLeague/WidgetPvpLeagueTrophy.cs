/*
 * Shows a trophy texture loaded by number from a fixed bundle folder, e.g. SetImage(1) loads
 * "Init/SingleFiles/PvpLeagueTrophy/1.png".
 */
using UnityEngine;

namespace PvpLeague
{
	public class WidgetPvpLeagueTrophy : MonoBehaviour 
	{
		[SerializeField]
		private UITexture m_Image;

		void Reset()
		{
			Transform root = transform;
			m_Image = root.FindChild("TrophyTexture").GetComponent<UITexture>();
		}
		
		public void SetImage(int imageName)
		{
			string path = "Init/SingleFiles/PvpLeagueTrophy/" + imageName + ".png";
			m_Image.mainTexture = Torravan.BundleResource.Load<Texture2D>(path);
		}
	}
}
