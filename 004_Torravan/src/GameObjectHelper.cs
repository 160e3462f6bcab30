/*
 * Extension and static helpers for Unity scene objects: recursive walks over a transform hierarchy
 * to set layers, find children or tags, toggle renderers and activate ancestors, plus wrappers
 * around instantiation and destruction that skip null or already destroyed objects.
 */
using UnityEngine;

namespace Torravan
{
	public static class GameObjectHelper
	{
        /// <summary>
        /// Sets the layer on go and then, depth first, on every descendant, so the whole subtree
        /// ends up on one layer.
        /// </summary>
        public static void ChangeLayer(this GameObject go, int layer)
        {
            go.layer = layer;
            for (int i = 0; i < go.transform.childCount; ++i)
            {
                GameObject child = go.transform.GetChild(i).gameObject;
                ChangeLayer(child, layer);
            }
        }

        /// <summary>
        /// Searches depth first and never tests t itself: child 0 and all its descendants are
        /// checked before child 1, so a grandchild under child 0 with the given name wins over a
        /// child 1 of the same name.
        /// </summary>
        public static Transform FindChildRecursive(Transform t, string name)
        {
            for (int i = 0; i < t.childCount; ++i)
            {
                Transform child = t.GetChild(i);
                if (name == child.name) return child;

                child = FindChildRecursive(child, name);
                if (null != child) return child;
            }
            return null;
        }

        // Instantiate
        public static GameObject Instantiate (GameObject prf)
        {
            return Object.Instantiate<GameObject>(prf);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Object.Instantiate<T>(original);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Object.Instantiate(original, position, rotation);
        }

        // destroy
        [System.Obsolete("Use DestroyAllChildren(Transform)")]
        public static void DestroyAllChildren(GameObject obj)
        {
            DestroyAllChildren(obj.transform);
        }

        /// <summary>
        /// Object.Destroy is deferred until the end of the frame, so childCount and the child
        /// indices stay stable while this loop runs.
        /// </summary>
        public static void DestroyAllChildren(this Transform t)
        {
            for (int i = 0, imax = t.childCount; i < imax; ++i)
            {
                Destroy(t.GetChild(i).gameObject);
            }
        }

        public static void Destroy(GameObject go)
        {
            // The implicit bool of a Unity object is false both for null and for an already
            // destroyed object, so those are skipped.
            if (go)
            {
                GameObject.Destroy(go);
            }
        }

        public static void SafeDestroy(Object obj)
        {
            if (obj)
            {
                GameObject.Destroy(obj);
            }
        }

        public static void SafeDestroyComponentObject(Component component)
        {
            if (component)
            {
                GameObject.Destroy(component.gameObject);
            }
        }

        public static void DestroyImmediate(GameObject go)
        {
            if (go)
            {
                GameObject.DestroyImmediate(go);
            }
        }

        public static void SafeDestroyImmediate(Object obj)
        {
            if (obj)
            {
                GameObject.DestroyImmediate(obj);
            }
        }

        // find
        public static GameObject FindWithTag (GameObject go, string tag)
        {
            // Tests go itself before its children, then descends depth first and returns the first
            // match, or null when the subtree has none.
            if (go.tag == tag)
            {
                return go;
            }
            else
            {
                for (int i = 0; i < go.transform.childCount; ++i)
                {
                    GameObject ret = FindWithTag(go.transform.GetChild(i).gameObject, tag);
                    if (ret != null)
                    {
                        return ret;
                    }
                }
                return null;
                
            }
        }

		// add component
		public static T TryAddComponent<T> (this GameObject go) where T:Component
		{
			// Returns the existing component of type T if there is one, so calling this twice does
			// not add a duplicate.
			T com = go.GetComponent<T>();
			if (null == com)
			{
				com = go.AddComponent<T>();
			}
			return com;
		}

        // get component
        public static T GetFirstComponentInChildren<T>(GameObject obj) where T:Component
        {
            // Passing true includes inactive objects in the search; null is returned when nothing
            // is found.
            T[] components = obj.GetComponentsInChildren<T>(true);
            if (null == components || components.Length <= 0)
                return null;
            return components[0];
        }

        // find
        public static void ToggleRenderersUnderTag<T>(string tag, bool enabled) where T:Renderer
        {
            // FindGameObjectsWithTag returns only active objects, while ToggleRenderers also
            // reaches the inactive children of each one found.
            GameObject[] gs = GameObject.FindGameObjectsWithTag(tag);

            for (int i = 0, imax = gs.Length; i < imax; ++i)
            {
                ToggleRenderers<T>(gs[i], enabled);
            }
        }

        public static void ToggleRenderers<T>(GameObject obj, bool enabled) where T : Renderer
        {
            T[] rs = obj.GetComponentsInChildren<T>(true);

            for (int i = 0, imax = rs.Length; i < imax; ++i)
            {
                rs[i].enabled = enabled;
            }
        }

        public static void ForceSetActive(Transform t)
        {
            // Walks up from t, activating each object until it reaches one already active in the
            // hierarchy, so t becomes active even when inactive ancestors hid it.
            for (Transform p = t; null != p && !p.gameObject.activeInHierarchy; p = p.parent)
            {
                p.gameObject.SetActive(true);
            }
        }
    }
}
