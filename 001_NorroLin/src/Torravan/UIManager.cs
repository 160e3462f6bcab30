using UnityEngine;

namespace Torravan
{
	/// <summary>
	/// Holds the UI root that Boot builds and its cameras: the UI camera that scene UIs are added
	/// under, the background camera for scene backgrounds, and the resident panels that outlive
	/// scene changes (topResident drawn above everything else).
	/// </summary>
	public class UIManager : SingletonMono<UIManager>
	{
		/// <summary>
		/// Panel depths: resident UI above scene UI, topResident above the transition panel.
		/// </summary>
		public const int RESIDENT_DEPTH = 100;
		public const int TOP_RESIDENT_DEPTH = 2000;

		public UIRoot uiRoot { get; private set; }
		public UICamera uiCamera { get; private set; }
		public UICamera bgCamera { get; private set; }
		public GameObject resident { get; private set; }
		public GameObject topResident { get; private set; }

		public static UIManager Create(GameObject go)
		{
			UIManager manager = go.AddComponent<UIManager>();
			manager.Init();
			return manager;
		}

		/// <summary>
		/// Uses the parts the UI root prefab holds (a "Camera" and a "BGCamera" child) and adds any
		/// that are missing.
		/// </summary>
		private void Init()
		{
			GameObject root = SingletonMono<Boot>.instance.uiRoot;
			if (root == null)
			{
				root = new GameObject("UI Root");
			}
			uiRoot = GetOrAdd<UIRoot>(root);
			bgCamera = GetOrCreateCamera(root, "BGCamera");
			uiCamera = GetOrCreateCamera(root, "Camera");
			resident = GetOrCreatePanel(uiCamera.gameObject, "Resident", RESIDENT_DEPTH);
			topResident = GetOrCreatePanel(uiCamera.gameObject, "TopResident", TOP_RESIDENT_DEPTH);
		}

		private static T GetOrAdd<T>(GameObject go) where T : Component
		{
			T component = go.GetComponent<T>();
			if (component == null)
			{
				component = go.AddComponent<T>();
			}
			return component;
		}

		private static UICamera GetOrCreateCamera(GameObject root, string name)
		{
			Transform child = root.transform.FindChild(name);
			GameObject go = (child != null) ? child.gameObject : NGUITools.AddChild(root);
			go.name = name;
			GetOrAdd<Camera>(go);
			return GetOrAdd<UICamera>(go);
		}

		private static GameObject GetOrCreatePanel(GameObject parent, string name, int depth)
		{
			Transform child = parent.transform.FindChild(name);
			if (child != null)
			{
				return child.gameObject;
			}
			GameObject go = NGUITools.AddChild(parent);
			go.name = name;
			go.AddComponent<UIPanel>().depth = depth;
			return go;
		}

		/// <summary>
		/// Raises every panel under go by offset, so that it draws above the UI around it.
		/// </summary>
		public static void AddDepthOffset(GameObject go, int offset)
		{
			if (go == null)
			{
				return;
			}
			UIPanel[] panels = go.GetComponentsInChildren<UIPanel>(true);
			for (int i = 0; i < panels.Length; i++)
			{
				panels[i].depth += offset;
			}
		}
	}
}
