/*
 * Warms up effect prefabs once at startup. Init starts a coroutine that handles one item per
 * frame: it spawns and immediately despawns each prf3d prefab in the SpawnPool, then briefly
 * instantiates each prf2d prefab under the current scene UI. isInit turns true only after every
 * item has been handled, so callers can poll it to know warm-up is done.
 */
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;
using Torravan;

namespace NorroLin
{
    public class PrefabManager : SingletonMono<PrefabManager>
    {

        #region var

        /// <summary>
        /// Assigned in the inspector. It must be set before Init, since CachePrefab3D spawns
        /// through it.
        /// </summary>
        [SerializeField]
        private SpawnPool m_spawnPool;
        public bool isInit { get; private set; }

        #endregion

        #region キャッシュ

        //競技で使われるキャッシュ
        private const string kadaiEffectPadh = "Init/MatchBundles/Effects/Prefab";

        private readonly string[] prf3d = new string[]
        {
            "Transitions/Prefabs/TransitionSsize.prefab",
            "Transitions/Prefabs/TransitionMsize_ALL.prefab",
        };

        private readonly string[] prf2d = new string[]
        {};

        #endregion

        #region SingletonMono時

        public void Init()
        {
            StartCoroutine(InitCoroutine());
        }

        #endregion

        #region InitProcess

        IEnumerator InitCoroutine()
        {
            //競技用の感エフェクトPrefab
            int numPrefabs = prf3d.Length;

            for (int i = 0; i < numPrefabs; i++)
            {
                CachePrefab3D(prf3d[i]);
                // Yielding after each prefab spreads the loading over several frames.
                yield return null;
            }

            //競技用の感エフェクトPrefab
            numPrefabs = prf2d.Length;

            for (int i = 0; i < numPrefabs; i++)
            {
                CachePrefab2D(prf2d[i]);
                yield return null;
            }

            isInit = true;
            yield return null;
        }
        #endregion

        #region cache

        /// <summary>
        /// 3Dで制作したエフェクトをSpawnPoolに保持する
        /// </summary>
        private void CachePrefab3D(string path, float destroyTime = 0.5f)
        {
            GameObject go = BundleResource.Load<GameObject>(path);
            // Spawning and then despawning returns the instance to the pool, so later Spawn calls
            // for the same prefab can reuse it.
            Transform cache = m_spawnPool.Spawn(go);
            m_spawnPool.Despawn(cache);
        }

        /// <summary>
        /// SceneUIからエフェクトをキャッシュする
        /// </summary>
        private void CachePrefab2D(string path, float destroyTime = 0.5f)
        {
            GameObject sceneUI = SingletonMono<SceneManager>.instance.GetNowSceneUI();
            GameObject prefab = BundleResource.Load<GameObject>(path);
            if (prefab == null)
            {
                DebugUtils.LogError("Prefab can't load " + path);
            }
            // The prefab is added under a temporary Dummy at local y 1000 beneath the scene UI.
            // The Dummy is destroyed after destroyTime seconds, 0.5 by default, and the added
            // instance goes with it.
            GameObject dummy = new GameObject("Dummy");
            dummy.transform.parent = sceneUI.transform;
            dummy.transform.localPosition = new Vector3(0f, 1000f, 0f);
            dummy.transform.localScale = Vector3.one;
            NGUITools.AddChild(dummy, prefab);
            Destroy(dummy, destroyTime);
        }

        #endregion

        void Update()
        {

        }
    }
}
