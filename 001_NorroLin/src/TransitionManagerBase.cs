/*
 * Plays a set of Animators through In, Loop and Out states with a simple step machine. Play and
 * Stop each store a callback and a speed, restart every animator at the start of the named state,
 * and set the step. Update then polls until all animators have finished that state. After In it
 * starts Loop and calls the callback; after Out it calls the callback and then deactivates the
 * object. Subclasses must fill m_Animators before Play or Stop.
 */
using UnityEngine;
using Torravan;
using PathologicalGames;

public class TransitionManagerBase : MonoBehaviour
{
    private const string StateNameIn = "In";
    private const string StateNameLoop = "Loop";
    private const string StateNameOut = "Out";

    private enum Step
    {
        Init,
        In,
        Loop,
        Out,
        Finish,
    }

    private Step m_Step = Step.Init;

    private System.Action m_Callback;
    private float m_Speed = 1.0f;

    protected Animator[] m_Animators;

    protected static Transform LoadPrefab(Transform parent, SpawnPool spawnPool, string path)
    {
        // Spawns through the pool, then resets the local transform so the instance sits at the
        // parent's origin with unit scale, whatever values the prefab was saved with.
        var prefab = BundleResource.Load<GameObject>(path);
        var transform = spawnPool.Spawn(prefab);

        transform.SetParent(parent);
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;

        return transform;
    }

    // 開始
    public void Play(System.Action callback = null, float speed = 1.0f)
    {
        // Each call replaces the stored callback, so a Stop made before In finishes drops Play's
        // callback.
        m_Callback = callback;
        m_Speed = speed;
        m_Step = Step.In;
        gameObject.SetActive(true);
        PlayAnimations(StateNameIn, speed);
    }

    // 終了
    public void Stop(System.Action callback = null, float speed = 1.0f)
    {
        m_Callback = callback;
        m_Speed = speed;
        m_Step = Step.Out;
        PlayAnimations(StateNameOut, speed);
    }

    private void PlayAnimations(string stateName, float speed)
    {
        for (int i = 0, len = m_Animators.Length; i < len; i++)
        {
            var animator = m_Animators[i];
            animator.speed = speed;

            animator.Play(stateName, 0, 0f);
        }
    }

    private bool IsFinished(Animator animator, string stateName)
    {
        var info = animator.GetCurrentAnimatorStateInfo(0);
        // The name check keeps an animator that still reports an earlier, finished state from
        // counting as done right after Play.
        return 1.0f <= info.normalizedTime && info.IsName(stateName);
    }

    private bool IsFinishedAllAnimations(string stateName)
    {
        for (int i = 0, len = m_Animators.Length; i < len; i++)
        {
            if (!IsFinished(m_Animators[i], stateName))
            {
                return false;
            }
        }

        return true;
    }

    private void Update()
    {
        switch (m_Step)
        {
            case Step.Init:
                break;
            case Step.In:
                if (IsFinishedAllAnimations(StateNameIn))
                {
                    // Loop keeps the speed given to Play. The step changes before the callback
                    // runs, so a Stop called from inside the callback is not overwritten.
                    m_Step = Step.Loop;
                    PlayAnimations(StateNameLoop, m_Speed);

                    if (m_Callback != null)
                    {
                        m_Callback();
                    }
                }
                break;
            case Step.Loop:
                break;
            case Step.Out:
                if (IsFinishedAllAnimations(StateNameOut))
                {
                    if (m_Callback != null)
                    {
                        m_Callback();
                    }

                    m_Step = Step.Finish;
                    gameObject.SetActive(false);
                }
                break;
            case Step.Finish:
                break;
        }
    }
}
