using System;
using UnityEngine;

namespace Torravan
{
	/// <summary>
	/// Runs the screen transition between scenes. The current transition (a TransitionBase chosen
	/// by class name) draws into transitionPanel, which lies above the scene UI.
	/// </summary>
	public class TransitionManager : SingletonMono<TransitionManager>
	{
		private const string DEFAULT_TRANSITION = "TransitionMenu";

		/// <summary>
		/// Panel depth: above the resident UI, below topResident.
		/// </summary>
		private const int TRANSITION_PANEL_DEPTH = 1000;

		public GameObject transitionPanel { get; private set; }

		private TransitionBase transition;

		public static TransitionManager Create(GameObject go)
		{
			TransitionManager manager = go.AddComponent<TransitionManager>();
			manager.Init();
			return manager;
		}

		private void Init()
		{
			transitionPanel = NGUITools.AddChild(SingletonMono<UIManager>.instance.uiCamera.gameObject);
			transitionPanel.name = "TransitionPanel";
			transitionPanel.AddComponent<UIPanel>().depth = TRANSITION_PANEL_DEPTH;
			ChangeTransition(DEFAULT_TRANSITION);
		}

		/// <summary>
		/// Replaces the current transition by the one of that class name; the same name keeps it.
		/// </summary>
		public void ChangeTransition(string transitionName)
		{
			if (transition != null)
			{
				if (transition.GetType().Name == transitionName)
				{
					return;
				}
				transition.Finish();
				Destroy(transition);
				transition = null;
			}
			Type type = Type.GetType(transitionName) ?? Type.GetType(typeof(TransitionManager).Namespace + "." + transitionName);
			if (type == null || !typeof(TransitionBase).IsAssignableFrom(type))
			{
				DebugUtils.LogError("Unknown transition: " + transitionName);
				return;
			}
			transition = (TransitionBase)gameObject.AddComponent(type);
			transition.Init(transitionPanel);
		}

		public void StartTransition()
		{
			transition.StartTransition();
		}

		public void FinishInitScene()
		{
			transition.FinishInitScene();
		}

		public TransitionBase.Status GetTransitionStatus()
		{
			return transition.status;
		}

		public void PlayLoadingAnimation()
		{
			transition.PlayLoadingAnimation();
		}
	}
}
