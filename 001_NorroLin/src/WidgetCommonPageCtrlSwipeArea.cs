/*
 * Passes the base swipe detector's swipe and cancel events on to two optional delegates, and lets
 * the owner switch touch checking on or off through CheckTouch.
 */
using UnityEngine;


//スワイプエリア
public class WidgetCommonPageCtrlSwipeArea : NGUIDetectSwipe {

	public delegate void CallbackCancel();
	public delegate void CallbackSwipe(NGUIDetectSwipe.Direction dir, Vector3 delta);

	public CallbackSwipe callbackSwipe;
	public CallbackCancel callbackCancel;

	private bool bCheckTouch = true;

	public bool GetCheckTouch() {
		return bCheckTouch;
	}

	public void SetCheckTouch(bool sw) {
		bCheckTouch = sw;
	}

	/// <summary>
	/// Returns the flag set by SetCheckTouch, which starts as true.
	/// </summary>
	protected override bool CheckTouch() {
		return bCheckTouch;
	}

	protected override void OnStartSwipe() {
	}

	protected override void OnCancelSwipe() {
		if (this.callbackCancel != null) {
			this.callbackCancel();
		}
	}

	protected override void OnSwipe(NGUIDetectSwipe.Direction dir, Vector3 delta) {
		if (this.callbackSwipe != null) {
			this.callbackSwipe(dir, delta);
		}
	}

	protected override void OnMove(Vector3 delta) {
	}
}
