/*
 * Provides a tappable placeholder for empty slots. Create instantiates the prefab under a parent,
 * caches its sprite and collider, and hooks the click event. A click passes the placeholder itself
 * to the single callback. ShowPlaceHolder toggles the sprite and the collider together, so a
 * hidden placeholder also stops taking clicks.
 */
using System;
using UnityEngine;
using Torravan;

public class PlayerItemEmpty : MonoBehaviour
{
	private Action<PlayerItemEmpty> playerItemCallback;

	private UISprite emptySprite;

	private BoxCollider boxCollider;

	public static PlayerItemEmpty Create(GameObject parent)
	{
		GameObject original = BundleResource.Load<GameObject>("Prefabs/SceneUI/ScenePlayerList/PlayerItemEmpty.prefab");
		PlayerItemEmpty playerItemEmpty = NGUITools.AddChild(parent, original).GetComponent<PlayerItemEmpty>();
		playerItemEmpty.emptySprite = playerItemEmpty.gameObject.GetComponent<UISprite>();
		playerItemEmpty.boxCollider = playerItemEmpty.gameObject.GetComponent<BoxCollider>();
		playerItemEmpty.Init();
		return playerItemEmpty;
	}

	private void Init()
	{
		UIEventTrigger component = base.gameObject.GetComponent<UIEventTrigger>();
		component.onClick.Add(new EventDelegate(OnPlayerItemRelease));
	}

	private void OnPlayerItemRelease()
	{
		if (playerItemCallback != null)
		{
			playerItemCallback(this);
		}
	}

	public void ShowPlaceHolder(bool value)
	{
		emptySprite.enabled = value;
		boxCollider.enabled = value;
	}

	public void AddPlayerItemCallback(Action<PlayerItemEmpty> callback)
	{
		// Replaces any earlier callback; if none is set, clicks do nothing.
		playerItemCallback = callback;
	}
}
