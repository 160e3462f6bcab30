// Stands in for the Unity engine: Behaviour, MonoBehaviour, coroutines, Invoke and the frame loop (Engine.RunFrame).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool enabledFlag = true;

		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value) return;
				enabledFlag = value;
				var mb = this as MonoBehaviour;
				if (mb != null && !mb.destroyed && go != null && !go.isAsset) Engine.Sync(mb);
			}
		}

		/// <summary>
		/// Internal in this stub, whereas Unity exposes isActiveAndEnabled publicly.
		/// </summary>
		internal bool isActiveAndEnabled { get { return enabledFlag && go != null && go.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, onEnabled, destroying;

		internal void ResetEngineState()
		{
			awoken = started = onEnabled = destroying = false;
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
			if (go == null || !go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var co = new Coroutine(this, routine);
			Engine.coroutines.Add(co);
			Engine.Step(co);
			return co;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			var m = Messenger.FindMethod(GetType(), methodName, null);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null && routine.owner == this) Engine.Finish(routine);
		}

		public void StopAllCoroutines() { Engine.StopCoroutines(this); }

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float resumeTime;
		internal int waitFrame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}
	}

	interface IEngineWait
	{
		bool Done { get; }
	}

	public class AsyncOperation : YieldInstruction, IEngineWait
	{
		/// <summary>
		/// Always true in this stub, so a coroutine that yields an operation resumes on the next
		/// frame. In Unity it stays false until the operation has finished.
		/// </summary>
		public bool isDone { get { return true; } }

		bool IEngineWait.Done { get { return true; } }
	}

	public static class Engine
	{
		internal const float FrameTime = 1f / 30f;

		internal static readonly List<GameObject> gameObjects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<Type, LifeMethods> lifeMethods = new Dictionary<Type, LifeMethods>();
		internal static int frame;

		public static bool QuitRequested { get; internal set; }

		internal static int requestsInFlight;

		// WWW requests sent and not yet answered (a host that runs frames faster than real time waits while any is out).
		public static int RequestsInFlight { get { return requestsInFlight; } }

		internal sealed class InvokeEntry
		{
			internal MonoBehaviour target;
			internal string method;
			internal float time;
		}

#pragma warning disable CS0649
		sealed class LifeMethods
		{
			internal MethodInfo Awake, Start, Update, LateUpdate, OnEnable, OnDisable, OnDestroy, OnApplicationQuit;
		}
#pragma warning restore CS0649

		public static void RunFrame()
		{
			frame++;
			Time.Advance(FrameTime);
			var snapshot = behaviours.ToArray();
			var starting = new List<MonoBehaviour>();
			foreach (var mb in snapshot)
			{
				if (mb.destroyed || mb.started || !mb.onEnabled) continue;
				mb.started = true;
				starting.Add(mb);
				var m = Methods(mb).Start;
				if (m == null) continue;
				if (typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
				{
					IEnumerator routine = null;
					try { routine = (IEnumerator)m.Invoke(mb, null); }
					catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
					if (routine != null) mb.StartCoroutine(routine);
				}
				else Call(mb, m, null);
			}
			// those that start in this frame take their first Update before those already running (Unity leaves the
			// order to the project; a scene's pages look their scene up in their first Update, before its Init hides one)
			foreach (var mb in starting.Concat(snapshot.Except(starting)))
				if (!mb.destroyed && mb.started && mb.onEnabled) Call(mb, Methods(mb).Update, null);
			RunInvokes();
			foreach (var go in gameObjects.ToArray())
				foreach (var c in go.components.ToArray())
					if (c is Animator) ((Animator)c).FireEvents();
			foreach (var co in coroutines.ToArray())
				if (!co.done && !(co.wait is WaitForEndOfFrame) && Ready(co)) Step(co);
			// behaviours added since the snapshot have not started, so they get no LateUpdate this frame
			foreach (var mb in snapshot)
				if (!mb.destroyed && mb.started && mb.onEnabled) Call(mb, Methods(mb).LateUpdate, null);
			foreach (var co in coroutines.ToArray())
				if (!co.done && co.wait is WaitForEndOfFrame) Step(co);
			var due = pendingDestroys.FindAll(p => p.Value <= Time.time);
			pendingDestroys.RemoveAll(p => p.Value <= Time.time);
			foreach (var p in due) DestroyNow(p.Key);
			behaviours.RemoveAll(b => b.destroyed);
			coroutines.RemoveAll(c => c.done);
		}

		internal static void Register(GameObject go) { gameObjects.Add(go); }

		internal static void Register(MonoBehaviour mb) { behaviours.Add(mb); }

		internal static List<GameObject> AllGameObjects()
		{
			gameObjects.RemoveAll(g => g.destroyed);
			return new List<GameObject>(gameObjects);
		}

		internal static List<Object> FindObjects(Type type, bool includeInactive)
		{
			var list = new List<Object>();
			foreach (var go in AllGameObjects())
			{
				if (!includeInactive && !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) list.Add(go);
				foreach (var c in go.components)
					if (!c.destroyed && type.IsInstanceOfType(c)) list.Add(c);
			}
			return list;
		}

		static LifeMethods Methods(MonoBehaviour mb)
		{
			var type = mb.GetType();
			LifeMethods lm;
			if (lifeMethods.TryGetValue(type, out lm)) return lm;
			lm = new LifeMethods();
			foreach (var f in typeof(LifeMethods).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
			{
				for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					var m = t.GetMethod(f.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
					if (m != null) { f.SetValue(lm, m); break; }
				}
			}
			lifeMethods[type] = lm;
			return lm;
		}

		internal static void Call(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			if (m == null) return;
			try { m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (Exception e) { Debug.LogException(e); }
		}

		internal static void Quit()
		{
			foreach (var mb in behaviours.ToArray())
				if (!mb.destroyed && mb.onEnabled) Call(mb, Methods(mb).OnApplicationQuit, null);
			QuitRequested = true;
		}

		internal static void RefreshHierarchy(GameObject go)
		{
			if (go == null || go.isAsset || go.destroyed) return;
			foreach (var c in go.components.ToArray())
			{
				var mb = c as MonoBehaviour;
				if (mb != null) Sync(mb);
			}
			foreach (var child in go.transformComponent.children.ToArray())
				RefreshHierarchy(child.go);
		}

		internal static void Sync(MonoBehaviour mb)
		{
			if (mb.destroyed || mb.destroying || mb.go == null) return;
			bool active = mb.go.activeInHierarchy;
			if (active && !mb.awoken)
			{
				mb.awoken = true;
				Call(mb, Methods(mb).Awake, null);
				if (mb.destroyed || mb.destroying) return;
				active = mb.go.activeInHierarchy;
			}
			bool want = active && mb.enabledFlag;
			if (want && !mb.onEnabled)
			{
				mb.onEnabled = true;
				Call(mb, Methods(mb).OnEnable, null);
			}
			else if (!want && mb.onEnabled)
			{
				mb.onEnabled = false;
				Call(mb, Methods(mb).OnDisable, null);
			}
			if (!mb.go.activeInHierarchy) StopCoroutines(mb);
		}

		internal static void Step(Coroutine co)
		{
			while (!co.done)
			{
				if (co.owner.destroyed) { Finish(co); return; }
				var top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); Finish(co); return; }
				if (co.done) return;
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) { Finish(co); return; }
					continue;
				}
				var y = top.Current;
				var nested = y as IEnumerator;
				if (nested != null) { co.stack.Push(nested); continue; }
				co.wait = y;
				co.waitFrame = frame;
				var ws = y as WaitForSeconds;
				if (ws != null) co.resumeTime = Time.time + ws.seconds;
				return;
			}
		}

		static bool Ready(Coroutine co)
		{
			if (frame <= co.waitFrame) return false;
			var w = co.wait;
			if (w == null) return true;
			if (w is WaitForSeconds) return Time.time >= co.resumeTime;
			var c = w as Coroutine;
			if (c != null) return c.done;
			var e = w as IEngineWait;
			if (e != null) return e.Done;
			return true;
		}

		internal static void Finish(Coroutine co)
		{
			co.done = true;
			co.stack.Clear();
		}

		internal static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (var co in coroutines)
				if (co.owner == mb && !co.done) Finish(co);
		}

		internal static void AddInvoke(MonoBehaviour mb, string method, float time)
		{
			invokes.Add(new InvokeEntry { target = mb, method = method, time = Time.time + time });
		}

		static void RunInvokes()
		{
			var due = invokes.FindAll(i => i.time <= Time.time);
			due.Sort((a, b) => a.time.CompareTo(b.time));
			foreach (var entry in due)
			{
				if (!invokes.Remove(entry) || entry.target.destroyed) continue;
				var m = Messenger.FindMethod(entry.target.GetType(), entry.method, null);
				if (m == null) Debug.LogError("Trying to Invoke method: " + entry.target.GetType().Name + "." + entry.method + " couldn't be called.");
				else Call(entry.target, m, null);
			}
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0f, delay)));
		}

		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			var go = obj as GameObject;
			if (go != null) { DestroyGameObject(go); return; }
			if (obj is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
			var c = obj as Component;
			if (c == null) { obj.destroyed = true; return; }
			var mb = c as MonoBehaviour;
			if (mb != null)
			{
				if (mb.destroying) return;
				mb.destroying = true;
				DisableForDestroy(mb);
				EndBehaviour(mb);
			}
			c.destroyed = true;
			if (c.go != null) c.go.components.Remove(c);
		}

		static void DisableForDestroy(MonoBehaviour mb)
		{
			if (!mb.onEnabled) return;
			mb.onEnabled = false;
			Call(mb, Methods(mb).OnDisable, null);
		}

		static void EndBehaviour(MonoBehaviour mb)
		{
			StopCoroutines(mb);
			invokes.RemoveAll(i => i.target == mb);
			if (mb.awoken) Call(mb, Methods(mb).OnDestroy, null);
			mb.destroyed = true;
		}

		static void DestroyGameObject(GameObject go)
		{
			var tree = new List<GameObject>();
			Collect(go, tree);
			var mbs = new List<MonoBehaviour>();
			foreach (var g in tree)
				foreach (var c in g.components)
				{
					var mb = c as MonoBehaviour;
					if (mb != null && !mb.destroying && !mb.destroyed) { mb.destroying = true; mbs.Add(mb); }
				}
			foreach (var mb in mbs) DisableForDestroy(mb);
			foreach (var mb in mbs) EndBehaviour(mb);
			foreach (var g in tree)
			{
				foreach (var c in g.components) c.destroyed = true;
				g.destroyed = true;
			}
			var parent = go.transformComponent.parentTransform;
			if (parent != null) parent.children.Remove(go.transformComponent);
		}

		static void Collect(GameObject go, List<GameObject> list)
		{
			if (go.destroyed) return;
			list.Add(go);
			foreach (var child in go.transformComponent.children.ToArray()) Collect(child.go, list);
		}
	}
}
