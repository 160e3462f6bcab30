/*
 * Forwards enable, disable and the OnAnimationStart and OnAnimationEnd animation events on this
 * GameObject to Receiver, passing the Animator on the same object. Each hook logs a warning and
 * returns when Receiver or the Animator is missing.
 */
using UnityEngine;
using Torravan;

public class UIAnimationTrigger : MonoBehaviour
{
    /// <summary>
    /// A public field, so Unity serialises it and it can be assigned in the Inspector.
    /// </summary>
    public UIAnimationScript Receiver;

    void OnEnable()
    {
        if( Receiver == null ) { DebugUtils.LogWarning( "animation script is null" ); return; }
        Animator animator = gameObject.GetComponent<Animator>();
        if( animator == null ) { DebugUtils.LogWarning( "animator script is null" ); return; }
        Receiver.OnAnimatorEnabled( animator );
    }
    void OnDisable()
    {
        if( Receiver == null ) { DebugUtils.LogWarning( "animation script is null" ); return; }
        Animator animator = gameObject.GetComponent<Animator>();
        if( animator == null ) { DebugUtils.LogWarning( "animator script is null" ); return; }
        Receiver.OnAnimatorDisabled( animator );
    }

    /// <summary>
    /// Called by name from an animation event on the clip. It takes no arguments, so the Animator
    /// is looked up here.
    /// </summary>
    void OnAnimationStart()
    {
        if( Receiver == null ) { DebugUtils.LogWarning( "animation script is null" ); return; }
        Animator animator = gameObject.GetComponent<Animator>();
        if( animator == null ) { DebugUtils.LogWarning( "animator script is null" ); return; }
        Receiver.OnAnimationStart( animator );
    }

    void OnAnimationEnd()
    {
        if( Receiver == null ) { DebugUtils.LogWarning( "animation script is null" ); return; }
        Animator animator = gameObject.GetComponent<Animator>();
        if( animator == null ) { DebugUtils.LogWarning( "animator script is null" ); return; }
        Receiver.OnAnimationEnd( animator );
    }
}
