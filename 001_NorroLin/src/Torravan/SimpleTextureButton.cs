/*
 * Finds a UITexture after base.Init has set button, first on the button object and then among
 * children, and GetWidget returns it first.
 */
using UnityEngine;

namespace Torravan
{
	/// <summary>
	/// Button drawn with a UITexture.
	/// </summary>
	public class SimpleTextureButton : SimpleButtonBase
	{
		public UITexture texture;

		public override void Init(buttonCallBack callback, object param)
		{
			base.Init(callback, param);
			if (texture == null)
			{
				texture = button.GetComponent<UITexture>();
				if (texture == null)
				{
					texture = GetComponentInChildren<UITexture>(true);
				}
			}
		}

		public override UIWidget GetWidget()
		{
			if (texture != null)
			{
				return texture;
			}
			return base.GetWidget();
		}
	}
}
