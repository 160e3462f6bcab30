// Stand-in for the iTween library: a tween component that, once the tween's delay and time have passed, jumps its GameObject to the end values and sends oncomplete by SendMessage.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInCubic,
		easeInOutBack,
	}

	public enum LoopType
	{
		none,
		loop,
	}

	private enum Kind
	{
		MoveTo,
		ScaleTo,
		RotateBy,
	}

	private static float timeScale = 1f;

	public bool isPaused;

	private Kind kind;
	private Hashtable args;
	private float elapsed;
	private bool done;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hashTable = new Hashtable(args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hashTable[args[i]] = args[i + 1];
		}
		return hashTable;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.MoveTo, args);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.ScaleTo, args);
	}

	public static void RotateBy(GameObject target, Hashtable args)
	{
		Launch(target, Kind.RotateBy, args);
	}

	// Removes the tweens on target; their oncomplete is not sent.
	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			tween.done = true;
			Destroy(tween);
		}
	}

	public static void Pause(GameObject target, bool includeChildren)
	{
		SetPaused(target, includeChildren, true);
	}

	public static void Resume(GameObject target, bool includeChildren)
	{
		SetPaused(target, includeChildren, false);
	}

	// Scales the time of every tween: 2 runs them twice as fast.
	public static void SetTimeScale(float scale)
	{
		timeScale = scale;
	}

	private static void SetPaused(GameObject target, bool includeChildren, bool paused)
	{
		iTween[] tweens = includeChildren ? target.GetComponentsInChildren<iTween>() : target.GetComponents<iTween>();
		foreach (iTween tween in tweens)
		{
			tween.isPaused = paused;
		}
	}

	private static void Launch(GameObject target, Kind kind, Hashtable args)
	{
		// Keys are matched without regard to case ("isLocal" and "islocal" are the same).
		Hashtable cleaned = new Hashtable();
		foreach (DictionaryEntry entry in args)
		{
			cleaned[entry.Key.ToString().ToLowerInvariant()] = entry.Value;
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = cleaned;
	}

	/// <summary>
	/// iTween moves the object a step each frame along its easetype curve; here nothing changes
	/// until delay plus time have passed, then ApplyEnd sets the end values in one frame, easetype
	/// is never read and onstart is never sent.
	/// </summary>
	void Update()
	{
		if (done || isPaused || args == null)
		{
			return;
		}
		elapsed += Time.deltaTime * timeScale;
		float duration = GetFloat("delay", 0f) + GetFloat("time", 1f);
		bool finished = elapsed >= duration;
		if (finished)
		{
			ApplyEnd();
		}
		Send("onupdate");
		if (!finished)
		{
			return;
		}
		if (args.ContainsKey("looptype") && (LoopType)args["looptype"] == LoopType.loop)
		{
			elapsed -= duration;
			return;
		}
		done = true;
		Send("oncomplete");
		Destroy(this);
	}

	private void ApplyEnd()
	{
		bool isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
		switch (kind)
		{
		case Kind.MoveTo:
			Vector3 position = isLocal ? transform.localPosition : transform.position;
			if (args.ContainsKey("path"))
			{
				// The path is not followed as iTween follows it: the object lands straight on the
				// path's last point.
				Vector3[] path = (Vector3[])args["path"];
				position = path[path.Length - 1];
			}
			else if (args.ContainsKey("position"))
			{
				position = GetVector("position", isLocal ? t => t.localPosition : (System.Func<Transform, Vector3>)(t => t.position));
			}
			position = Override(position);
			if (isLocal)
			{
				transform.localPosition = position;
			}
			else
			{
				transform.position = position;
			}
			break;
		case Kind.ScaleTo:
			Vector3 scale = args.ContainsKey("scale") ? GetVector("scale", t => t.localScale) : transform.localScale;
			transform.localScale = Override(scale);
			break;
		case Kind.RotateBy:
			// The amount is in whole turns.
			Vector3 amount = args.ContainsKey("amount") ? (Vector3)args["amount"] : Override(Vector3.zero);
			transform.localEulerAngles = transform.localEulerAngles + amount * 360f;
			break;
		}
	}

	private Vector3 GetVector(string key, System.Func<Transform, Vector3> fromTransform)
	{
		object value = args[key];
		Transform t = value as Transform;
		return t != null ? fromTransform(t) : (Vector3)value;
	}

	private Vector3 Override(Vector3 v)
	{
		if (args.ContainsKey("x")) v.x = GetFloat("x", v.x);
		if (args.ContainsKey("y")) v.y = GetFloat("y", v.y);
		if (args.ContainsKey("z")) v.z = GetFloat("z", v.z);
		return v;
	}

	private float GetFloat(string key, float defaultValue)
	{
		return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : defaultValue;
	}

	// Sends the named callback ("oncomplete", "onupdate") to its target, by default this GameObject.
	private void Send(string callback)
	{
		string method = args[callback] as string;
		if (string.IsNullOrEmpty(method))
		{
			return;
		}
		GameObject target = args[callback + "target"] as GameObject;
		if (target == null)
		{
			target = gameObject;
		}
		object value = args[callback + "params"];
		if (value == null)
		{
			target.SendMessage(method, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			target.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
		}
	}
}
