/*
 * Plays the timed events of one scene at a time. Create adds the component and builds the parent
 * object for spawned effects. LoadEvent takes the scene's animation events, which are read from
 * its prefab once and cached, and parses the ones with a JSON parameter into a list ordered by
 * time. StartEvent sets the phase, rewinds to the first event and destroys earlier effects.
 * UpdateEvent, called repeatedly, compares the scene's play time with the next event and sends
 * each due event to an effect, a challenge effect, a sound, a callback or the scene managers.
 * Spawned effect animators run at speed times animatorSpeed.
 */
using System.Collections.Generic;
using UnityEngine;
using Torravan;

namespace NorroLin
{
	/// <summary>
	/// Plays the frame events of the current scene: effects, challenge effects, sounds, navi
	/// messages and UI triggers. The events of a scene are the animation events of its
	/// FrameEvent prefab, whose string parameter is an EventJson; each fires once when the clip
	/// time of the scene passes its time.
	/// </summary>
	public class FrameEventManager : SingletonMono<FrameEventManager>
	{
		private class FrameEvent
		{
			public float time;
			public EventJson eventJson;
		}

		/// <summary>
		/// Keyed by scene name and kept until ClearCache. A scene whose prefab is missing caches an
		/// empty array, so it is not read again.
		/// </summary>
		private Dictionary<string, AnimationEventClone[]> eventCache = new Dictionary<string, AnimationEventClone[]>();
		private List<FrameEvent> events = new List<FrameEvent>();
		/// <summary>
		/// Index of the first event not yet fired; the events before it have fired since the last
		/// rewind.
		/// </summary>
		private int nextEventIndex;
		private MatchDef.MatchPhase phase;
		private float speed = 1.0f;
		private float animatorSpeed = 1.0f;
		private List<Animator> effectAnimators = new List<Animator>();
		private GameObject effectParent;

		private System.Action<EventJson.EventType, EventJson> callbackEvent;
		private System.Action<EventJson.TriggerParam, EventJson> callbackTrigger;

		public static string GetFrameEventPath(string sceneName)
		{
			// For scene "12" this gives juegoDataPath + "12/Event/FrameEvent.prefab".
			return JuegoSceneManager.juegoDataPath + sceneName + "/Event/FrameEvent.prefab";
		}

		public static FrameEventManager Create(GameObject go)
		{
			FrameEventManager component = go.AddComponent<FrameEventManager>();
			// Init must run before StartEvent or any SpecialEffect event, since both use
			// effectParent.
			component.Init();
			return component;
		}

		private void Init()
		{
			effectParent = new GameObject("FrameEventEffect");
			effectParent.transform.SetParent(transform);
		}

		public void SetCallbackEvent(System.Action<EventJson.EventType, EventJson> callback)
		{
			callbackEvent = callback;
		}

		public void SetCallbackTrigger(System.Action<EventJson.TriggerParam, EventJson> callback)
		{
			callbackTrigger = callback;
		}

		public void ClearCache()
		{
			eventCache.Clear();
		}

		/// <summary>
		/// Reads the animation events of the scene's FrameEvent prefab and keeps copies of them.
		/// A scene without the prefab has no events.
		/// </summary>
		public void LoadEventPrefab(string sceneName)
		{
			eventCache[sceneName] = ReadAnimationEvents(GetFrameEventPath(sceneName));
		}

		public static AnimationEventClone[] ReadAnimationEvents(string path)
		{
			List<AnimationEventClone> list = new List<AnimationEventClone>();
			GameObject prefab = null;
			if (BundleResource.TryLoad<GameObject>(path, out prefab) && prefab != null)
			{
				Animator animator = prefab.GetComponentInChildren<Animator>();
				if (animator != null && animator.runtimeAnimatorController != null)
				{
					AnimationClip[] clips = animator.runtimeAnimatorController.animationClips;
					for (int i = 0; i < clips.Length; i++)
					{
						if (clips[i] != null && clips[i].events != null)
						{
							// Events of every clip of the controller are merged into one timeline.
							list.AddRange(AnimationEventClone.CopyTo(clips[i].events));
						}
					}
				}
			}
			// List.Sort is not stable, so events with equal times may fire in any order relative
			// to one another.
			list.Sort((a, b) => a.time.CompareTo(b.time));
			return list.ToArray();
		}

		/// <summary>
		/// Makes the events of the scene the current ones; a scene not cached yet is read now.
		/// </summary>
		public void LoadEvent(string sceneName)
		{
			if (!eventCache.ContainsKey(sceneName))
			{
				LoadEventPrefab(sceneName);
			}
			events.Clear();
			// Only the raw clones are cached; their JSON is parsed again on each call.
			AnimationEventClone[] clones = eventCache[sceneName];
			for (int i = 0; i < clones.Length; i++)
			{
				// Events without a string parameter are dropped, and the time order from the sort
				// is kept.
				if (string.IsNullOrEmpty(clones[i].stringParameter))
				{
					continue;
				}
				FrameEvent fe = new FrameEvent();
				fe.time = clones[i].time;
				fe.eventJson = new EventJson();
				fe.eventJson.Deserialize(clones[i].stringParameter);
				events.Add(fe);
			}
			nextEventIndex = 0;
		}

		public void StartEvent(MatchDef.MatchPhase phase)
		{
			this.phase = phase;
			nextEventIndex = 0;
			// Effects spawned during the previous run are destroyed, so they do not carry over
			// into the new one.
			ClearEffect();
		}

		public void SetSpeed(float speed)
		{
			this.speed = speed;
			ApplyAnimatorSpeed();
		}

		public void SetAnimatorSpeed(float speed)
		{
			animatorSpeed = speed;
			ApplyAnimatorSpeed();
		}

		private void ApplyAnimatorSpeed()
		{
			// Goes backwards so that RemoveAt does not skip an entry; effects that have been
			// destroyed compare equal to null and are dropped.
			for (int i = effectAnimators.Count - 1; i >= 0; i--)
			{
				if (effectAnimators[i] == null)
				{
					effectAnimators.RemoveAt(i);
					continue;
				}
				// The two factors multiply: SetSpeed(2) with SetAnimatorSpeed(0.5) gives speed 1.
				effectAnimators[i].speed = speed * animatorSpeed;
			}
		}

		/// <summary>
		/// Fires, in order, every event whose time the scene clock has reached.
		/// </summary>
		public void UpdateEvent()
		{
			if (JuegoSceneManager.instance == null)
			{
				return;
			}
			float time = JuegoSceneManager.instance.playTime;
			// With events at 0.5, 1.0 and 3.0 and a play time that jumps to 1.2, one call fires
			// the first two and leaves the index at 2. If the play time goes back, nothing fires
			// again until StartEvent or LoadEvent rewinds.
			while (nextEventIndex < events.Count && events[nextEventIndex].time <= time)
			{
				EventJson ej = events[nextEventIndex].eventJson;
				// Advancing before firing means that a handler which calls UpdateEvent again does
				// not fire the same event twice.
				nextEventIndex++;
				FireEvent(ej);
			}
		}

		private void FireEvent(EventJson ej)
		{
			switch (ej.eventType)
			{
			case EventJson.EventType.SpecialEffect:
				{
					GameObject go = new GameObject("SpecialEffect");
					go.transform.SetParent(effectParent.transform);
					SpecialEffect.Create(go, phase, ej);
					// The animator is tracked so that later speed changes reach it, and it starts
					// at the current speed.
					Animator animator = go.GetComponentInChildren<Animator>();
					if (animator != null)
					{
						effectAnimators.Add(animator);
						animator.speed = speed * animatorSpeed;
					}
				}
				break;
			case EventJson.EventType.ChallengeEffect:
				if (ChallengeEffectManager.instance != null)
				{
					ChallengeEffectManager.instance.SetEffectFirst(ej);
				}
				break;
			case EventJson.EventType.ChallengeTrigger:
				if (ChallengeEffectManager.instance != null)
				{
					ChallengeEffectManager.instance.SetEffectSecond(ej.messageIds);
				}
				break;
			case EventJson.EventType.Sound:
				PlaySound(ej.soundEvent);
				break;
			case EventJson.EventType.MessageTrigger:
				if (callbackEvent != null)
				{
					// Events of type None fall through the switch and do nothing.
					callbackEvent(ej.eventType, ej);
				}
				break;
			case EventJson.EventType.Trigger:
				if (callbackTrigger != null)
				{
					callbackTrigger(ej.triggerParam, ej);
				}
				break;
			case EventJson.EventType.ShowScore:
				if (MatchSceneManager.instance != null)
				{
					MatchSceneManager.instance.ShowScore();
				}
				break;
			case EventJson.EventType.PhysicalBall:
				// No null check is needed because FireEvent is reached only after UpdateEvent has
				// checked the instance.
				JuegoSceneManager.instance.ChangePhysicalBall();
				break;
			}
		}

		private void PlaySound(SoundEvent soundEvent)
		{
			if (soundEvent == null)
			{
				return;
			}
			SoundManager soundManager = SingletonMono<SoundManager>.instance;
			switch (soundEvent.type)
			{
			case SoundEvent.Type.SE:
				// A named SE event takes precedence over the label; a label plays at the event's
				// position only when the event is marked 3D.
				if (soundEvent.seEvent != SoundLabel.SEEvent.None)
				{
					SingletonMono<SoundProxy>.instance.PlaySoundEffect(soundEvent.seEvent);
				}
				else if (soundEvent.dimension == SoundEvent.Dimension.Dimension3D)
				{
					soundManager.PlaySe(soundEvent.seLabel, soundEvent.position);
				}
				else
				{
					soundManager.PlaySe(soundEvent.seLabel);
				}
				break;
			case SoundEvent.Type.BGM:
				soundManager.PlayBgm(soundEvent.bgmLabel, soundEvent.isOverlay);
				break;
			}
		}

		private void ClearEffect()
		{
			// The list is emptied together with the effects, so no entries are left for destroyed
			// animators.
			effectAnimators.Clear();
			GameObjectHelper.DestroyAllChildren(effectParent.transform);
		}
	}
}
