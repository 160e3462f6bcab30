/*
 * Swipe detector that forwards completed swipes and cancellations to optional callbacks, with
 * touch checking switchable at runtime.
 */
using UnityEngine;
using Torravan;

public class GachaSwipeArea : NGUIDetectSwipe 
{
	public delegate void CallbackSwipe(Direction dir, Vector3 delta);
	public delegate void CallbackCancel();

	public	CallbackSwipe	callbackSwipe;
	public	CallbackCancel	callbackCancel;

    private bool bCheckTouch = true;

    public bool GetCheckTouch()
    {
        return bCheckTouch;
    }

    public void SetCheckTouch(bool sw)
    {
        bCheckTouch = sw;
    }

    protected override bool CheckTouch()
    {
        // Touches are considered only while the flag from SetCheckTouch is true.
        if (bCheckTouch == true)
        {
            return true;
        }
        return false;
    }

	/// <summary>
	/// Start and move events are ignored.
	/// </summary>
	protected override void OnStartSwipe(){ }

	protected override void OnCancelSwipe()
	{
		if( callbackCancel != null )
		{
			callbackCancel();
		}
	}
	protected override void OnSwipe(Direction dir, Vector3 delta)
	{
		if( callbackSwipe != null )
		{
			callbackSwipe(dir,delta);
		}
	}
    protected override void OnMove(Vector3 delta) { }
}
