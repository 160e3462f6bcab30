/*
 * Loads a stadium prefab chosen by type, instantiates it, and attaches an invisible rail-camera
 * collision object under it, either at once or from an asynchronous load callback. The stadium's
 * StadiumLightingController is what the caller gets back. ApplyStadiumSettings then turns shadow
 * casting off on every mesh renderer, sets shadow receiving by layer, warns if anything had to
 * change, and applies the chosen lighting for a camera. Goals are instantiated here too, from one
 * of two prefabs, at a given pose under a parent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using Torravan;

namespace NorroLin
{
    public class StadiumLoader
    {
        /// <summary>
        /// Prefab path for each stadium type; a type without an entry makes the dictionary indexer
        /// throw KeyNotFoundException.
        /// </summary>
        static readonly Dictionary<StadiumType, string> m_stadiumPaths = new Dictionary<StadiumType, string>
        {
            {
                StadiumType.BRITISH,
                "Init/MatchBundles/Stadiums/Prefabs/generic_british_large_194/generic_british_large_194.prefab"
            },
            {
                StadiumType.GERMAN,
                "Init/MatchBundles/Stadiums/Prefabs/gerneic_german_176/gerneic_german_176.prefab"
            },
            {
                StadiumType.SPANISH,
                "Init/MatchBundles/Stadiums/Prefabs/generic_spanish_segundaa_medium_183/generic_spanish_segundaa_medium_183.prefab"
            },
        };

        static string GetStadiumResourcePath(StadiumType stadiumType)
        {
            return m_stadiumPaths[stadiumType];
        }

        public static StadiumLightingController LoadStadium(
            StadiumType stadiumType,
            Camera bgCamera,
            StadiumLightingType lightingType)
        {
            var stadium = LoadStadium(stadiumType);
            ApplyStadiumSettings(stadium, bgCamera, lightingType);
            return stadium;
        }

        /// <summary>
        /// Returns null if the prefab root has no StadiumLightingController. Lighting is not
        /// applied here; the three-argument overload adds ApplyStadiumSettings.
        /// </summary>
        public static StadiumLightingController LoadStadium(StadiumType stadiumType)
        {
            string stadiumResPath = GetStadiumResourcePath(stadiumType);
            GameObject prf = BundleResource.Load<GameObject>(stadiumResPath);
            GameObject stadium = GameObjectHelper.Instantiate(prf);
            LoadCollision(stadium.transform);
            return stadium.GetComponent<StadiumLightingController>();
        }

        /// <summary>
        /// Nothing is instantiated until LoadAsync invokes its completion delegate. The stadium,
        /// with its collision child, reaches the caller only through the callback, and lighting is
        /// still unapplied there.
        /// </summary>
        public static void LoadAsyncStadium(
            StadiumType stadiumType,
            Action<StadiumLightingController> callback)
        {
            var resPath = GetStadiumResourcePath(stadiumType);
            BundleResource.LoadAsync<GameObject>(
                resPath,
                (GameObject prf) =>
                {
                    prf = BundleResource.Load<GameObject>(resPath);
                    var stadium = GameObjectHelper.Instantiate(prf);
                    LoadCollision(stadium.transform);
                    callback(stadium.GetComponent<StadiumLightingController>());
                });
        }

        public static void ApplyStadiumSettings(
            StadiumLightingController lightingController,
            Camera bgCamera,
            StadiumLightingType lightingType)
        {
            // CheckShadowSettings both fixes the renderers and reports whether any needed fixing,
            // so the fixes stay even when the warning is logged.
            bool shadowSettings = CheckShadowSettings(lightingController.gameObject);
            if (shadowSettings)
            {
                Debug.LogWarning("Invalid shadow settings for stadium: " + lightingController.gameObject.name);
            }

            lightingController.TryApplyLightingData(lightingType, bgCamera);
        }

        static bool CheckShadowSettings(GameObject go)
        {
            var renderers = go.GetComponentsInChildren<MeshRenderer>();
            bool invalid = false;

            // Each renderer is compared before it is overwritten, and invalid never resets once
            // true. For example, a single renderer with ShadowCastingMode.On makes the result true
            // and is then switched Off.
            foreach (var r in renderers)
            {
                bool receive = ShouldReceiveShadows(r);
                invalid = invalid || r.shadowCastingMode != ShadowCastingMode.Off;
                invalid = invalid || r.receiveShadows != receive;
                r.shadowCastingMode = ShadowCastingMode.Off;
                r.receiveShadows = receive;
            }

            return invalid;
        }

        /// <summary>
        /// Only layers 12, 10 and 17 receive shadows; any other layer gets false.
        /// </summary>
        public static bool ShouldReceiveShadows(MeshRenderer renderer)
        {
            switch (renderer.gameObject.layer)
            {
                case 12:
                    return true;
                case 10:
                    return true;
                case 17:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Disabling the renderers hides the collision meshes while their GameObjects stay active.
        /// Parenting them to the stadium means destroying the stadium destroys them too.
        /// </summary>
        static void LoadCollision(Transform parent)
        {
            var source = BundleResource.Load<GameObject>("Init/MatchBundles/Stadiums/Models/RailCameraCollision.prefab");
            var ins = GameObjectHelper.Instantiate(source);
            var renderers = ins.GetComponentsInChildren<MeshRenderer>();

            foreach (var r in renderers)
            {
                r.enabled = false;
            }

            ins.transform.parent = parent;
        }

        public static GoalController InstantiateGoalWithCloth(Transform parent, TransformData td)
        {
            var source = BundleResource.Load<GameObject>("Init/MatchBundles/Goals/Prefabs/Goal.prefab");
            return InstantiateGoal(parent, td, source);
        }

        public static GoalController InstantiateGoalModel(Transform parent, TransformData td)
        {
            var source = BundleResource.Load<GameObject>("Init/MatchBundles/Goals/Prefabs/GoalModel.prefab");
            return InstantiateGoal(parent, td, source);
        }

        /// <summary>
        /// Assigning transform.parent keeps the world pose, so td's position and rotation act as
        /// world-space values. Returns null if the prefab lacks a GoalController.
        /// </summary>
        static GoalController InstantiateGoal(Transform parent, TransformData td, GameObject prefab)
        {
            var ins = GameObjectHelper.Instantiate(prefab, td.Pos, td.Rot);
            ins.transform.parent = parent;
            var gc = ins.GetComponent<GoalController>();
            return gc;
        }
    }
}
