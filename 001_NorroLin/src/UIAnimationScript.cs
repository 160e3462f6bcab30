/*
 * Receives the animator hooks forwarded by UIAnimationTrigger. Each default does nothing, so
 * subclasses override only the hooks they need.
 */
using UnityEngine;

public class UIAnimationScript : UIAnimationTrigger
{
    // イベント関数
    // http://docs.unity3d.com/ja/current/Manual/animeditor-AnimationEvents.html
    public virtual void OnAnimatorEnabled(Animator animator) { }
    public virtual void OnAnimatorDisabled(Animator animator) { }
    public virtual void OnAnimationStart(Animator animator) { }
    public virtual void OnAnimationEnd(Animator animator) { }
}
