/*
 * Finds animation clips by exact name.
 */
using UnityEngine;

namespace NorroLin
{
	public class AnimatorHelper
	{
	    /// <summary>
	    /// Animator の存在チェック.
	    /// </summary>
        public static bool IsExistState(Animator animator, string stateName)
        {
            // Matches clip names, not Animator state names, so a state whose clip has a different
            // name is not found; the animator needs a controller.
            RuntimeAnimatorController controller = animator.runtimeAnimatorController;
            AnimationClip[] clips = controller.animationClips;

            for (int i = 0; i < clips.Length; i++)
            {
                string clipName = clips[i].name;
                if (clipName == stateName)
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Returns the first clip with exactly that name, or null if none matches.
        /// </summary>
        public static AnimationClip GetAnimationClip(AnimationClip[] clips, string stateName)
        {
            for (int i = 0; i < clips.Length; i++)
            {
                if (clips[i].name == stateName)
                {
                    return clips[i];
                }
            }
            return null;
        }
	}
}
