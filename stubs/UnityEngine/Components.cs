// Stands in for the Unity engine: audio, animation, physics and particle components (they hold what is set; an animator
// poses children by its clips' positions, a ray finds box colliders; nothing else plays or simulates).
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine
{
	public enum AudioRolloffMode { Logarithmic = 0, Linear = 1 }

	public class AudioClip : Object
	{
		internal AudioClip() { }

		public float length { get; internal set; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public float minDistance { get; set; } = 1f;
		public float maxDistance { get; set; } = 500f;
		public AudioRolloffMode rolloffMode { get; set; }
		public float spatialBlend { get; set; }
		public bool bypassEffects { get; set; }
		public bool bypassListenerEffects { get; set; }
		public bool bypassReverbZones { get; set; }
		/// <summary>
		/// Play, PlayScheduled, PlayOneShot and Stop have empty bodies in this stub, so no sound is
		/// heard and nothing changes, while Unity's start, schedule or stop playback of a clip.
		/// </summary>
		public void Play() { }

		public void PlayScheduled(double time) { }

		public void PlayOneShot(AudioClip clip) { }

		public void Stop() { }
	}

	public class AudioListener : Behaviour { }

	public static class AudioSettings
	{
		static readonly Stopwatch clock = Stopwatch.StartNew();

		/// <summary>
		/// Counts wall-clock seconds from a stopwatch started when this class is first used, while
		/// Unity's dspTime comes from the audio system's own clock of processed samples.
		/// </summary>
		public static double dspTime { get { return clock.Elapsed.TotalSeconds; } }
	}

	public enum HumanBodyBones { Hips = 0, Head = 10 }

	public enum AnimatorUpdateMode { Normal = 0 }

	public class AnimationEvent
	{
		public string functionName { get; set; } = "";
		public string stringParameter { get; set; } = "";
		public float time { get; set; }
	}

	public class AnimationClip : Object
	{
		public AnimationClip() { }

		public float length { get; internal set; }
		public AnimationEvent[] events { get; set; } = new AnimationEvent[0];

		// The local positions that the clip gives the children at a path below its animator, at times (in order).
		internal readonly List<PositionKey> positions = new List<PositionKey>();

		internal struct PositionKey
		{
			internal string path;
			internal float time;
			internal Vector3 position;
		}
	}

	public class RuntimeAnimatorController : Object
	{
		internal RuntimeAnimatorController() { }

		public AnimationClip[] animationClips { get; internal set; } = new AnimationClip[0];
	}

	public struct AnimatorStateInfo
	{
		internal string stateName;

		public float normalizedTime { get; internal set; }

		public int fullPathHash { get { return Animator.Hash(stateName ?? ""); } }

		public bool IsName(string name)
		{
			var s = stateName ?? "";
			return s == name || s.EndsWith("." + name) || name.EndsWith("." + s);
		}
	}

	public class Animator : Behaviour
	{
		const float DefaultStateLength = 1f;
		static readonly Dictionary<int, string> names = new Dictionary<int, string>();
		string state = "";
		float markNormalized, markTime, speedValue = 1f;
		bool manual;

		float eventTime;
		string eventState;

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public bool applyRootMotion { get; set; }
		public AnimatorUpdateMode updateMode { get; set; }

		public float speed
		{
			get { return speedValue; }
			set { Mark(); speedValue = value; }
		}

		internal static int Hash(string name)
		{
			unchecked
			{
				int h = (int)2166136261;
				foreach (var c in name) h = (h ^ c) * 16777619;
				lock (names) names[h] = name;
				return h;
			}
		}

		float StateLength()
		{
			if (runtimeAnimatorController != null)
				foreach (var clip in runtimeAnimatorController.animationClips)
					if (clip != null && clip.name == state && clip.length > 0f) return clip.length;
			return DefaultStateLength;
		}

		float Current
		{
			get
			{
				if (manual || !isActiveAndEnabled) return markNormalized;
				return markNormalized + (Time.time - markTime) * speedValue / StateLength();
			}
		}

		void Mark()
		{
			markNormalized = Current;
			markTime = Time.time;
		}

		public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }

		public void Play(string stateName, int layer, float normalizedTime)
		{
			Hash(stateName);
			if (stateName != state || !float.IsNegativeInfinity(normalizedTime))
				markNormalized = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime;
			else markNormalized = Current;
			state = stateName;
			markTime = Time.time;
			manual = false;
		}

		public void Play(int stateNameHash, int layer, float normalizedTime)
		{
			string n;
			lock (names) names.TryGetValue(stateNameHash, out n);
			Play(n ?? stateNameHash.ToString(), layer, normalizedTime);
		}

		/// <summary>
		/// After this call the normalized time no longer follows Time.time until the next Play,
		/// unlike Unity, where a manual Update leaves the animator's own updates running.
		/// </summary>
		public void Update(float deltaTime)
		{
			Mark();
			markNormalized += deltaTime * speedValue / StateLength();
			manual = true;
			var clip = PlayingClip();
			if (clip != null) Pose(clip, Current * clip.length);
		}

		public void Rebind()
		{
			state = "";
			markNormalized = 0f;
			markTime = Time.time;
		}

		// No state machine runs here, so no parameter changes a state.
		public void SetBool(string name, bool value) { }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { stateName = state, normalizedTime = Current };
		}

		/// <summary>
		/// The bone is found as any child whose name ends with the enum name, such as "Hips", while
		/// Unity looks it up in the humanoid avatar's bone mapping.
		/// </summary>
		public Transform GetBoneTransform(HumanBodyBones humanBoneId)
		{
			var bone = humanBoneId.ToString();
			foreach (var t in GetComponentsInChildren<Transform>(true))
				if (t.name.EndsWith(bone, StringComparison.OrdinalIgnoreCase)) return t;
			return null;
		}

		AnimationClip PlayingClip()
		{
			AnimationClip clip = null;
			if (runtimeAnimatorController != null)
				foreach (var c in runtimeAnimatorController.animationClips)
					if (c != null && c.name == state) clip = c;
			return clip;
		}

		// The clip's positions at its time now (held past its last key) set on the children they name.
		void Pose(AnimationClip clip, float now)
		{
			if (clip.positions.Count == 0) return;
			var posed = new HashSet<string>();
			foreach (var first in clip.positions)
			{
				var target = posed.Add(first.path) ? transform.Find(first.path, false) : null;
				if (target == null) continue;
				var prev = first;
				var pos = first.position;
				foreach (var key in clip.positions)
				{
					if (key.path != first.path) continue;
					if (key.time > now)
					{
						if (prev.time < now) pos = Vector3.Lerp(prev.position, key.position, (now - prev.time) / (key.time - prev.time));
						break;
					}
					prev = key;
					pos = key.position;
				}
				target.localPosition = pos;
			}
		}

		// Each frame: the playing state's clip poses the object, and its events whose time was passed
		// since the last frame are sent to the object, as the engine sends animation events.
		internal void FireEvents()
		{
			if (destroyed || go == null || !isActiveAndEnabled || runtimeAnimatorController == null) return;
			var clip = PlayingClip();
			float now = clip == null ? 0f : Current * clip.length;
			if (state != eventState || now < eventTime) eventTime = -1f;
			eventState = state;
			if (clip != null)
			{
				Pose(clip, now);
				foreach (var e in clip.events)
					if (e.time > eventTime && e.time <= now) go.SendMessage(e.functionName, string.IsNullOrEmpty(e.stringParameter) ? null : e.stringParameter, SendMessageOptions.RequireReceiver);
			}
			eventTime = now;
		}
	}

	public class PhysicMaterial : Object
	{
		internal PhysicMaterial() { }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public PhysicMaterial material { get; set; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public int direction { get; set; } = 1;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public bool isKinematic { get; set; }

		/// <summary>
		/// The position is set at once here, while Unity moves the body during the next physics
		/// step.
		/// </summary>
		public void MovePosition(Vector3 position) { transform.position = position; }
	}

	public class Collision { }

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
	}

	public struct Plane
	{
		Vector3 normalValue;
		float distanceValue;

		public void SetNormalAndPosition(Vector3 inNormal, Vector3 inPoint)
		{
			normalValue = inNormal.normalized;
			distanceValue = -Vector3.Dot(normalValue, inPoint);
		}

		public bool Raycast(Ray ray, out float enter)
		{
			float vdot = Vector3.Dot(ray.direction, normalValue);
			float ndot = -Vector3.Dot(ray.origin, normalValue) - distanceValue;
			if (Mathf.Approximately(vdot, 0f)) { enter = 0f; return false; }
			enter = ndot / vdot;
			return enter > 0f;
		}
	}

	public static class Physics
	{
		/// <summary>
		/// Always false in this stub, while Unity returns true when the ray hits any collider.
		/// </summary>
		public static bool Raycast(Ray ray) { return false; }

		public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray, float.PositiveInfinity); }

		// The enabled box colliders of active objects that the ray enters within maxDistance (none that
		// it starts inside, as in the engine); other colliders are not hit here.
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
		{
			var hits = new List<RaycastHit>();
			foreach (var go in Engine.AllGameObjects())
				foreach (var c in go.components)
				{
					var box = c as BoxCollider;
					if (box == null || box.destroyed || !box.enabled || !go.activeInHierarchy) continue;
					var toLocal = go.transformComponent.worldToLocalMatrix;
					Vector3 o = toLocal.MultiplyPoint3x4(ray.origin), d = toLocal.MultiplyPoint3x4(ray.origin + ray.direction) - o;
					Vector3 min = box.center - box.size * 0.5f, max = box.center + box.size * 0.5f;
					float near = 0f, far = maxDistance;
					Slab(o.x, d.x, min.x, max.x, ref near, ref far);
					Slab(o.y, d.y, min.y, max.y, ref near, ref far);
					Slab(o.z, d.z, min.z, max.z, ref near, ref far);
					if (near > 0f && near <= far) hits.Add(new RaycastHit { collider = box, point = ray.origin + ray.direction * near });
				}
			return hits.ToArray();
		}

		// Narrows the ray's span [near, far] (in world units along it) to one axis of the box.
		static void Slab(float o, float d, float min, float max, ref float near, ref float far)
		{
			if (d == 0f)
			{
				if (o < min || o > max) far = -1f;
				return;
			}
			float t1 = (min - o) / d, t2 = (max - o) / d;
			near = Mathf.Max(near, Mathf.Min(t1, t2));
			far = Mathf.Min(far, Mathf.Max(t1, t2));
		}

		// Nothing collides here, so there is no pair of layers to ignore.
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore) { }
	}

	public struct ClothSphereColliderPair
	{
		public SphereCollider first { get; set; }
		public SphereCollider second { get; set; }
	}

	public class Cloth : Component
	{
		public bool enabled { get; set; } = true;
		public ClothSphereColliderPair[] sphereColliders { get; set; } = new ClothSphereColliderPair[0];

		public void ClearTransformMotion() { }
	}

	public class ParticleSystem : Component
	{
		public float duration { get; set; } = 5f;
		public bool enableEmission { get; set; } = true;
		/// <summary>
		/// Play and Stop have empty bodies here, so no particles are emitted, unlike Unity.
		/// </summary>
		public void Play() { }

		public void Stop() { }
	}
}
