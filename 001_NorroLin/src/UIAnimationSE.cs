/*
 * Lets an animation event play a sound effect through SoundProxy and ignores SE_NONE.
 */
using UnityEngine;
using Torravan;

public class UIAnimationSE : MonoBehaviour
{
    /// <summary>
    /// animationのtimelineから呼びだし
    /// </summary>
    public void PlaySE( SoundLabel.SELabel seLabel )
    {
        if( seLabel != SoundLabel.SELabel.SE_NONE )
        {
            SoundProxy.instance.PlaySoundEffect( seLabel );
        }
    }
}
