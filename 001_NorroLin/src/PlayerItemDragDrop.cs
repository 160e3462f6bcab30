/*
 * Adapts the generic drag-and-drop widget to player cards. Input is ignored while the component is
 * disabled, a carousel swipe is running or the static switch is set, and the card is resized
 * between pressing and releasing. On a drop, cards in the player list (transform named
 * "PlayerListItem") exchange their Player data, while other cards swap world positions and scales.
 * Each drag phase, press, swap and cancelled drop goes to the listener registered through the
 * matching Set method; each slot holds one listener, and a later call replaces it. Start caches
 * the sibling BasePlayerItem that OnPress, SwapIcon and GetPlayerId use.
 */
using FOX3api;
using UnityEngine;
using Torravan;

public class PlayerItemDragDrop : NGUIDragDropItem
{
	public struct DragData
	{
		public GameObject currentGameObject;

		public int playerId;

		public DragOperation draggingAction;

		public Vector2 delta;

		public Vector2 position;

		public bool isFromPlayerList;
	}

	public struct DragCancelData
	{
		public bool isFromPlayerList;
	}

	public struct PressData
	{
		public BasePlayerItem playerItem;
	}

	public struct SwapData
	{
		public BasePlayerItem playerItem1;

		public BasePlayerItem playerItem2;

		public bool isFromPlayerList;
	}

	public enum DragOperation
	{
		DRAG_BEGIN,
		DRAG_END,
		DRAG_MOVE
	}

	public delegate void DragDelegate(DragData dragData);

	public delegate void DragCancelDelegate(DragCancelData dragCancelData);

	public delegate void PressDelegate(PressData pressData);

	public delegate void SwapDelegate(SwapData swapData);

	/// <summary>
	/// Static, so setting it blocks pressing and dragging on every player card at once through
	/// IsDisabled.
	/// </summary>
	public static bool DragDropDisabled = false;

	public DragDelegate dragDelegate;

	public SwapDelegate swapDelegate;

	private DragCancelDelegate dragCancelDelegate;

	public PressDelegate pressDelegate;

	/// <summary>
	/// Hold time given to the base class in Start; SetDragRestriction overrides it with zero when
	/// the restriction is None.
	/// </summary>
	public float playerPressHoldDelay = 0.2f;

	/// <summary>
	/// Set by OnDragStart and cleared on every press-down, so a release counts as a tap only when
	/// no drag began after that press.
	/// </summary>
	private bool isDragging;

	private BasePlayerItem playerItem;

	protected override void Start()
	{
		base.Start();
		base.pressAndHoldDelay = playerPressHoldDelay;
		playerItem = base.gameObject.GetComponent<BasePlayerItem>();
	}

	protected override void Update()
	{
		base.Update();
	}

	protected override void registReturnAnimation(GameObject source, float returnSec)
	{
		if (dragCancelDelegate != null)
		{
			DragCancelData dragCancelData = new DragCancelData();
			// Cards inside the player list are recognised by their transform name; the same test
			// fills isFromPlayerList in every DragData and SwapData.
			dragCancelData.isFromPlayerList = source.transform.name == "PlayerListItem";
			dragCancelDelegate(dragCancelData);
		}
		// The requested return time is replaced with 0, so a cancelled card snaps back at once.
		base.registReturnAnimation(source, 0f);
	}

	private bool IsDisabled()
	{
		return !base.enabled || CarouselSwipe.IsSwiping || DragDropDisabled;
	}

	protected override void OnPress(bool isPressed)
	{
		if (IsDisabled())
		{
			return;
		}
		// A release with no drag is a tap: the press listener is told and the card returns to
		// normal size. A press-down, or a release that ends a drag, switches the card to drag size
		// instead.
		if (!isPressed && !isDragging)
		{
			if (pressDelegate != null)
			{
				PressData pressData = new PressData();
				pressData.playerItem = playerItem;
				pressDelegate(pressData);
			}
			playerItem.ResizeForNormalUse();
		}
		else
		{
			playerItem.ResizeForDrag();
		}
		if (isPressed)
		{
			isDragging = false;
		}
		base.OnPress(isPressed);
	}

	protected override void OnDragStart()
	{
		if (!IsDisabled())
		{
			isDragging = true;
			base.OnDragStart();
		}
	}

	protected override void SwapIcon(GameObject surface, GameObject source)
	{
		BasePlayerItem component = surface.GetComponent<BasePlayerItem>();
		BasePlayerItem component2 = source.GetComponent<BasePlayerItem>();
		// If either card holds a disabled player, nothing moves and no swap event is sent.
		if (!component.IsPlayerEnabled || !component2.IsPlayerEnabled)
		{
			DebugUtils.LogWarning("Swapping disabled player, ignoring");
			return;
		}
		bool isFromPlayerList = source.transform.name == "PlayerListItem";
		// List cards exchange content, not places: each card takes a clone of the other's Player,
		// the other's Position and that player's InventoryId. The first card's values are saved
		// beforehand because SetPlayer overwrites them.
		if (isFromPlayerList)
		{
			if (component.player == null || component2.player == null)
			{
				return;
			}
			Player player = component.player.ClonePlayer();
			int position = component.Position;
			int inventoryId = component.InventoryId;
			Player player2 = component2.player.ClonePlayer();
			component.SetPlayer(player2);
			component.Position = component2.Position;
			component.InventoryId = player2.inventoryId;
			component2.SetPlayer(player.ClonePlayer());
			component2.Position = position;
			component2.InventoryId = inventoryId;
		}
		else
		{
			// Other cards trade world positions and scales, so each takes the other's slot on
			// screen.
			Vector3 position2 = source.transform.position;
			source.transform.position = surface.transform.position;
			surface.transform.position = position2;
			Vector2 scale = component2.Scale;
			component2.Scale = component.Scale;
			component.Scale = scale;
		}
		if (swapDelegate != null)
		{
			SwapData swapData = new SwapData();
			swapData.playerItem1 = component;
			swapData.playerItem2 = component2;
			swapData.isFromPlayerList = isFromPlayerList;
			swapDelegate(swapData);
		}
	}

	public void SetDragRestriction(Restriction restriction)
	{
		base.restriction = restriction;
		// With no restriction a drag starts as soon as the card is pressed; otherwise the hold
		// delay must pass first.
		base.pressAndHoldDelay = ((restriction == Restriction.None) ? 0f : playerPressHoldDelay);
	}

	public void SetDragEventDelegate(DragDelegate callbackFunc)
	{
		dragDelegate = callbackFunc;
	}

	public void SetDragCancelEventDelegate(DragCancelDelegate callbackFunc)
	{
		dragCancelDelegate = callbackFunc;
	}

	public void SetPressEventDelegate(PressDelegate callbackFunc)
	{
		pressDelegate = callbackFunc;
	}

	public void SetSwapEventDelegate(SwapDelegate callbackFunc)
	{
		swapDelegate = callbackFunc;
	}

	protected override bool CheckDropableArea(GameObject target)
	{
		BasePlayerItem component = target.gameObject.GetComponent<BasePlayerItem>();
		PlayerItemDragDrop component2 = target.gameObject.GetComponent<PlayerItemDragDrop>();
		// A target is accepted only if it carries both an enabled BasePlayerItem and an enabled
		// PlayerItemDragDrop.
		return component != null && component.enabled && component2 != null && component2.enabled;
	}

	protected override void OnDragDropMove(Vector2 delta)
	{
		base.OnDragDropMove(delta);
		if (dragDelegate != null)
		{
			DragData dragData = default(DragData);
			dragData.currentGameObject = base.gameObject;
			dragData.playerId = GetPlayerId();
			dragData.draggingAction = DragOperation.DRAG_MOVE;
			dragData.delta = delta;
			dragData.position = base.gameObject.transform.position;
			dragData.isFromPlayerList = (base.gameObject.transform.name == "PlayerListItem");
			DragData dragData2 = dragData;
			dragDelegate(dragData2);
		}
	}

	protected override void OnDragDropEnd()
	{
		base.OnDragDropEnd();
		if (dragDelegate != null)
		{
			DragData dragData = new DragData();
			dragData.currentGameObject = base.gameObject;
			dragData.playerId = GetPlayerId();
			dragData.draggingAction = DragOperation.DRAG_END;
			dragData.delta = new Vector2(0f, 0f);
			dragData.position = base.gameObject.transform.position;
			dragData.isFromPlayerList = (base.gameObject.transform.name == "PlayerListItem");
			DragData dragData2 = dragData;
			dragDelegate(dragData2);
		}
	}

	protected override void OnDragDropStart()
	{
		base.OnDragDropStart();
		if (dragDelegate != null)
		{
			DragData dragData = new DragData();
			dragData.currentGameObject = base.gameObject;
			dragData.playerId = GetPlayerId();
			dragData.draggingAction = DragOperation.DRAG_BEGIN;
			// The begin event carries the touch's total movement so far; DRAG_MOVE sends the
			// per-frame delta and DRAG_END sends zero.
			dragData.delta = mTouch.totalDelta;
			dragData.position = base.gameObject.transform.position;
			dragData.isFromPlayerList = (base.gameObject.transform.name == "PlayerListItem");
			DragData dragData2 = dragData;
			dragDelegate(dragData2);
		}
	}

	private int GetPlayerId()
	{
		return playerItem.player.id;
	}

	protected override void BeginBackDrag(GameObject surface)
	{
		base.BeginBackDrag(surface);
	}
}
