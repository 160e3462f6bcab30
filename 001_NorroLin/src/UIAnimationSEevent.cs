/*
 * Works like UIAnimationSE but takes a SoundLabel.SEEvent and skips None instead of SE_NONE.
 */
using UnityEngine;
using Torravan;

public class UIAnimationSEevent : MonoBehaviour
{
    /// <summary>
    /// animationのtimelineから呼びだし
    /// </summary>
    public void PlaySE( SoundLabel.SEEvent seEvent )
    {
        if( seEvent != SoundLabel.SEEvent.None )
        {
            SoundProxy.instance.PlaySoundEffect( seEvent );
        }
    }
}
