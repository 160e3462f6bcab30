/*
 * Extends the base button with a sprite that Init finds after the base has bound the UIButton, and
 * GetWidget returns that sprite first.
 */
using UnityEngine;

namespace Torravan
{
	/// <summary>
	/// Button drawn with a UISprite.
	/// </summary>
	public class SimpleSpriteButton : SimpleButtonBase
	{
		public UISprite sprite;

		public override void Init(buttonCallBack callback, object param)
		{
			base.Init(callback, param);
			if (sprite == null)
			{
				// Runs after base.Init, since button is set only there; a sprite on the button
				// object wins over any child sprite.
				sprite = button.GetComponent<UISprite>();
				if (sprite == null)
				{
					sprite = GetComponentInChildren<UISprite>(true);
				}
			}
		}

		public void SetSpriteName(string spriteName)
		{
			if (sprite != null)
			{
				sprite.spriteName = spriteName;
			}
			// Also stored on the UIButton, so a return to the normal state shows this name.
			button.normalSprite = spriteName;
		}

		public void SetPressedSpriteName(string spriteName)
		{
			button.pressedSprite = spriteName;
		}

		public override UIWidget GetWidget()
		{
			if (sprite != null)
			{
				return sprite;
			}
			return base.GetWidget();
		}
	}
}
