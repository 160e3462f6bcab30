/*
 * Adapts NGUIDetectSwipe to delegates: move, swipe and cancel events go to whichever callbacks are
 * set, and null ones are skipped. SetCheckTouch gates touch handling through CheckTouch.
 */
using UnityEngine;

public class SwipePlayerArea : NGUIDetectSwipe
{
  private bool bCheckTouch = true;

  public delegate void CallbackMove(Vector3 delta);
  public delegate void CallbackSwipe(NGUIDetectSwipe.Direction dir, Vector3 delta);
  public delegate void CallbackCancel();

  public CallbackMove callbackMove = null;
  public CallbackSwipe callbackSwipe = null;
  public CallbackCancel callbackCancel = null;

  public bool GetCheckTouch()
  {
    return bCheckTouch;
  }
  public void SetCheckTouch(bool sw)
  {
    bCheckTouch = sw;
  }

  /// <summary>
  /// The flag starts true; calling SetCheckTouch(false) makes this return false, which is how
  /// callers suspend this area's touch checks.
  /// </summary>
  protected override bool CheckTouch()
  {
    return bCheckTouch;
  }

  protected override void OnStartSwipe()
  {
  }

  protected override void OnCancelSwipe()
  {
    if (callbackCancel != null)
    {
      callbackCancel();
    }
  }

  protected override void OnSwipe(NGUIDetectSwipe.Direction dir, Vector3 delta)
  {
    if (callbackSwipe != null)
    {
      callbackSwipe(dir, delta);
    }
  }

  protected override void OnMove(Vector3 delta)
  {
    if (callbackMove != null)
    {
      callbackMove(delta);
    }
  }
}
