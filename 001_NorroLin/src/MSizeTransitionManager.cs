/*
 * Creates a pooled transition by spawning its prefab under a parent and collecting the Animators
 * that TransitionManagerBase plays. Create runs Init at once, so the returned object is inactive
 * until Play activates it.
 */
using UnityEngine;
using Torravan;
using PathologicalGames;

public class MSizeTransitionManager : TransitionManagerBase
{
    public static MSizeTransitionManager Create(Transform parent, SpawnPool spawnPool)
    {
        var transform = LoadPrefab(parent, spawnPool, "Transitions/Prefabs/TransitionMsize_ALL.prefab");

        var transition = transform.GetComponent<MSizeTransitionManager>();
        transition.Init();

        return transition;
    }

    public void Init()
    {
        var transform = this.transform;
        m_Animators = new[] {
			transform.FindChild("TransitionMsize_EAlogo" ).GetComponent<Animator>(),
            transform.FindChild("TransitionMsize_Obj"   ).GetComponent<Animator>(),
        };

        gameObject.SetActive(false);
    }
}
