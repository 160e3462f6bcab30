/*
 * Works as a two-button toggle. Create builds the prefab, and Init labels both buttons, sets their
 * icon sprites and applies the starting side. Taps on either button go to one handler, which flips
 * the selection, swaps which button is enabled and reports the new side to the callback. SetButton
 * drives the same path from code, so the callback also fires for changes made by code.
 */
using UnityEngine;
using System;
using Torravan;

public class WidgetCommonSwitchButton : MonoBehaviour
{
	public struct Options
	{
		public string				LeftButtonSpriteName;
		public string				LeftButtonText;
		public string				RightButtonText;
		public string				RightButtonSpriteName;
		public Action<bool>			ToggleCallback;
		public bool					IsRightButtonSelected;
	}

	SimpleSpriteButton	m_LeftButton;
	UISprite			m_LeftIcon;
	SimpleSpriteButton	m_RightButton;
	UISprite			m_RightIcon;
	/// <summary>
	/// True when the right button is the selected side. ToggleButton and the callback both read it.
	/// </summary>
	bool				m_IsRightSelected;
	Action<bool>		m_ToggleCallback;

	public static WidgetCommonSwitchButton Create( GameObject parent, Options options )
	{
		GameObject _instance	= BundleResource.Load<GameObject>("Prefabs/SceneUI/Common/WidgetCommonSwitchButton.prefab");

		GameObject go			= NGUITools.AddChild(parent, _instance);

		var swithcButton		= go.GetComponent<WidgetCommonSwitchButton>();

		swithcButton.Init(options);

		return swithcButton;
	}

	void Init( Options options )
	{
		var trans					= transform;
		m_IsRightSelected			= options.IsRightButtonSelected;
		m_ToggleCallback			= options.ToggleCallback;

		// Left
		var leftTrans				= trans.FindChild("Left");
		m_LeftButton				= SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(leftTrans.gameObject, OnTapButton);
		m_LeftButton.SetLabel		(options.LeftButtonText);

		m_LeftIcon					= leftTrans.FindChild("Icon").GetComponent<UISprite>();
		m_LeftIcon.spriteName		= options.LeftButtonSpriteName;

		// Right
		var rightTrans				= trans.FindChild("Right");
		m_RightButton				= SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(rightTrans.gameObject, OnTapButton);
		m_RightButton.SetLabel		(options.RightButtonText);

		m_RightIcon					= rightTrans.FindChild("Icon").GetComponent<UISprite>();
		m_RightIcon.spriteName		= options.RightButtonSpriteName;

		// Toggle
		ToggleButton();
	}

	/// <summary>
	/// The handler does not check which button was tapped and only flips the current side.
	/// </summary>
	void OnTapButton( object param )
	{
		m_IsRightSelected	= !m_IsRightSelected;

		ToggleButton();

		// コールバック
		if (m_ToggleCallback != null)
		{
			m_ToggleCallback(m_IsRightSelected);
		}
	}

	/// <summary>
	/// The selected button is disabled and the other is enabled, so with right selected only the
	/// left button is enabled.
	/// </summary>
	void ToggleButton()
	{
		m_LeftButton.SetEnable(m_IsRightSelected);
		m_RightButton.SetEnable(!m_IsRightSelected);
	}

	public void SetButton( bool isRight )
	{
		// Nothing happens when the widget is already on the requested side, so the callback fires
		// only on a real change.
		if (isRight != m_IsRightSelected)
		{
			OnTapButton(null);
		}
	}
}
