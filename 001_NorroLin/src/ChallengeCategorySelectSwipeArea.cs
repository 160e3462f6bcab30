/*
 * Forwards NGUIDetectSwipe swipe and cancel events to optional delegates and ignores start and
 * move events. CheckTouch reports a flag that starts true and that the owner switches with
 * SetCheckTouch, so touch detection can be turned off from outside.
 */
using UnityEngine;

public class ChallengeCategorySelectSwipeArea : NGUIDetectSwipe
{
    public delegate void CallbackCancel();
    public delegate void CallbackSwipe(Direction dir, Vector3 delta);

    public CallbackSwipe callbackSwipe;
    public CallbackCancel callbackCancel;

    //------------------------------------------------------
    private bool bCheckTouch = true;

    public bool GetCheckTouch()
    {
        return bCheckTouch;
    }

    public void SetCheckTouch(bool sw)
    {
        bCheckTouch = sw;
    }

    //------------------------------------------------------

    protected override bool CheckTouch()
    {
        return bCheckTouch;
    }

    protected override void OnStartSwipe()
    {
    }

    protected override void OnCancelSwipe()
    {
        if (callbackCancel != null) callbackCancel();
    }
        
    protected override void OnSwipe(Direction dir, Vector3 delta)
    {
        if (callbackSwipe != null) callbackSwipe(dir, delta);
    }

    protected override void OnMove(Vector3 delta)
    {
    }
}
