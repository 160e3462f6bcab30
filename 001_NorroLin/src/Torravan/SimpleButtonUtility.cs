using UnityEngine;

namespace Torravan
{
	/// <summary>
	/// Helpers that put a SimpleButtonBase on a button object and reach its parts.
	/// </summary>
	public static class SimpleButtonUtility
	{
		/// <summary>
		/// Reuses the button component already on the object, or adds one, and binds the callback
		/// and its parameter to it.
		/// </summary>
		public static T GetOrCreate<T>(this GameObject go, SimpleButtonBase.buttonCallBack callback, object param = null) where T : SimpleButtonBase
		{
			T button = go.GetComponent<T>();
			if (button == null)
			{
				button = go.AddComponent<T>();
			}
			button.Init(callback, param);
			return button;
		}

		public static UIWidget GetButtonWidget(this GameObject go)
		{
			SimpleButtonBase button = go.GetComponent<SimpleButtonBase>();
			if (button != null)
			{
				return button.GetWidget();
			}
			UIButton uiButton = go.GetComponentInChildren<UIButton>(true);
			if (uiButton != null)
			{
				UIWidget widget = uiButton.GetComponent<UIWidget>();
				if (widget != null)
				{
					return widget;
				}
			}
			return go.GetComponentInChildren<UIWidget>(true);
		}

		public static void SetLabelText(GameObject go, string text)
		{
			SimpleButtonBase button = go.GetComponent<SimpleButtonBase>();
			if (button != null)
			{
				button.SetLabel(text);
				return;
			}
			UILabel label = go.GetComponentInChildren<UILabel>(true);
			if (label != null)
			{
				label.text = text;
			}
		}

		/// <summary>
		/// Shows the state on the button and, through SimpleButtonBase, makes a Disabled button
		/// ignore presses.
		/// </summary>
		public static void SetState(GameObject go, UIButtonColor.State state)
		{
			SimpleButtonBase button = go.GetComponent<SimpleButtonBase>();
			if (button != null)
			{
				button.SetEnable(state != UIButtonColor.State.Disabled);
			}
			UIButton uiButton = go.GetComponentInChildren<UIButton>(true);
			if (uiButton != null)
			{
				uiButton.SetState(state, true);
			}
		}
	}
}
