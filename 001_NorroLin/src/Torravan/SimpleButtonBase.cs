using UnityEngine;

namespace Torravan
{
	/// <summary>
	/// Button on an NGUI object: UICamera sends it OnPress and OnClick, and it calls the callback
	/// with the parameter given at creation. Created through SimpleButtonUtility.GetOrCreate.
	/// </summary>
	public class SimpleButtonBase : MonoBehaviour
	{
		public delegate void buttonCallBack(object param);

		public enum ClickAction
		{
			None,
			Scale,
		}

		/// <summary>
		/// The button whose callback is running, like UIButton.current.
		/// </summary>
		public static SimpleButtonBase current = null;

		public UIButton button;
		public bool useDisableColor = true;
		public SoundLabel.SEEvent soundLabel = SoundLabel.SEEvent.Decide;
		public ClickAction clickAction = ClickAction.Scale;

		protected buttonCallBack clickCallback;
		protected buttonCallBack pressCallback;
		protected buttonCallBack releaseCallback;
		protected object callbackParam;
		protected UILabel label;
		protected bool isEnable = true;
		protected bool sendDisableOnClick = false;

		private const float pressScale = 0.95f;
		private Transform scaleTarget;
		private Vector3 defaultScale = Vector3.one;
		private bool isPressed = false;

		public virtual void Init(buttonCallBack callback, object param)
		{
			this.clickCallback = callback;
			this.callbackParam = param;

			if (button == null)
			{
				button = GetComponentInChildren<UIButton>(true);
				if (button == null)
				{
					button = gameObject.AddComponent<UIButton>();
				}
			}
			label = GetComponentInChildren<UILabel>(true);
			scaleTarget = button.transform;
			defaultScale = scaleTarget.localScale;
		}

		public void SetCallback(buttonCallBack callback)
		{
			this.clickCallback = callback;
		}

		public void SetCallbackParam(object param)
		{
			this.callbackParam = param;
		}

		public void SetPressCallback(buttonCallBack callback)
		{
			this.pressCallback = callback;
		}

		public void SetReleaseCallback(buttonCallBack callback)
		{
			this.releaseCallback = callback;
		}

		/// <summary>
		/// With this on, a click hands the button to HttpSendRequest, which keeps it disabled while
		/// the request it starts is in flight.
		/// </summary>
		public void SetSendDisableOnClick(bool sw)
		{
			this.sendDisableOnClick = sw;
		}

		public void SetLabel(string text)
		{
			if (label != null && text != null)
			{
				label.text = text;
			}
		}

		public void SetLabelColor(Color color)
		{
			if (label != null)
			{
				label.color = color;
			}
		}

		/// <summary>
		/// A disabled button ignores presses; it shows the disabled color only when useDisableColor
		/// is on.
		/// </summary>
		public void SetEnable(bool enable, bool immediate = true)
		{
			isEnable = enable;
			if (button != null)
			{
				UIButtonColor.State state = (enable || !useDisableColor) ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled;
				button.SetState(state, immediate);
			}
			if (!enable)
			{
				RestoreScale();
			}
		}

		public bool IsEnable()
		{
			return isEnable;
		}

		public virtual UIWidget GetWidget()
		{
			if (button != null)
			{
				UIWidget widget = button.GetComponent<UIWidget>();
				if (widget != null)
				{
					return widget;
				}
			}
			return GetComponentInChildren<UIWidget>(true);
		}

		protected virtual void OnPress(bool pressed)
		{
			if (!isEnable)
			{
				return;
			}
			isPressed = pressed;
			if (clickAction == ClickAction.Scale && scaleTarget != null)
			{
				scaleTarget.localScale = pressed ? defaultScale * pressScale : defaultScale;
			}
			buttonCallBack cb = pressed ? pressCallback : releaseCallback;
			if (cb != null)
			{
				SimpleButtonBase prev = current;
				current = this;
				cb(callbackParam);
				current = prev;
			}
		}

		protected virtual void OnClick()
		{
			// A disabled UIButton takes no touch (NGUI turns its collider off).
			if (!isEnable || !enabled || !button.isEnabled)
			{
				return;
			}
			HttpSendRequest.DisableButtonObject = sendDisableOnClick ? gameObject : null;
			if (soundLabel != SoundLabel.SEEvent.None && SoundProxy.instance != null)
			{
				SoundProxy.instance.PlaySoundEffect(soundLabel);
			}
			if (clickCallback != null)
			{
				SimpleButtonBase prev = current;
				current = this;
				clickCallback(callbackParam);
				current = prev;
			}
		}

		protected virtual void OnDisable()
		{
			RestoreScale();
		}

		private void RestoreScale()
		{
			if (isPressed && scaleTarget != null)
			{
				scaleTarget.localScale = defaultScale;
			}
			isPressed = false;
		}
	}
}
