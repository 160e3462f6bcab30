/*
 * Binds a callback to an NGUI UIToggle: Create reuses or adds this component, then Init finds or
 * adds the toggle and sets its starting value.
 */
using UnityEngine;

namespace Torravan
{
	/// <summary>
	/// Check box on an NGUI UIToggle; calls the callback with the new value on every change.
	/// </summary>
	public class SimpleToggleButtonBase : MonoBehaviour
	{
		public delegate void toggleCallBack(bool value);

		public UIToggle toggleButton;
		private toggleCallBack callback;

		public static SimpleToggleButtonBase Create(GameObject go, toggleCallBack callback, bool value)
		{
			SimpleToggleButtonBase toggle = go.GetComponent<SimpleToggleButtonBase>();
			if (toggle == null)
			{
				toggle = go.AddComponent<SimpleToggleButtonBase>();
			}
			toggle.Init(callback, value);
			return toggle;
		}

		private void Init(toggleCallBack callback, bool value)
		{
			// The callback stays null while the starting value is set, so that change reaches
			// neither the old nor the new callback.
			this.callback = null;
			if (toggleButton == null)
			{
				toggleButton = GetComponentInChildren<UIToggle>(true);
				if (toggleButton == null)
				{
					toggleButton = gameObject.AddComponent<UIToggle>();
				}
				// Registered only when the toggle is first looked up, so repeated Create calls do
				// not add OnChange twice.
				EventDelegate.Add(toggleButton.onChange, OnChange);
			}
			toggleButton.value = value;
			this.callback = callback;
		}

		private void OnChange()
		{
			if (callback != null)
			{
				callback(toggleButton.value);
			}
		}
	}
}
