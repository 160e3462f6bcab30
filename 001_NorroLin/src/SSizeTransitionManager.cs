/*
 * Spawns the transition prefab under a parent and gives TransitionManagerBase one Animator, found
 * on a nested child path. Create calls Init, so the result starts inactive until Play activates
 * it.
 */
using UnityEngine;
using Torravan;
using PathologicalGames;

public class SSizeTransitionManager : TransitionManagerBase
{
    public static SSizeTransitionManager Create(Transform parent, SpawnPool spawnPool)
    {
        var transform = LoadPrefab(parent, spawnPool, "Transitions/Prefabs/TransitionSsize.prefab");

        var transition = transform.GetComponent<SSizeTransitionManager>();
        transition.Init();

        return transition;
    }

    public void Init()
    {
        var transform = this.transform;
        m_Animators = new[] {
            transform.FindChild("MayaCamera/TransitionSsize").GetComponent<Animator>(),
        };

        gameObject.SetActive(false);
    }
}
