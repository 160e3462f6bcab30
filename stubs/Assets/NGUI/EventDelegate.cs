// Stand-in for the NGUI library's EventDelegate: a callback, run by Execute.
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();

	private Callback mCallback;

	public EventDelegate(Callback call)
	{
		mCallback = call;
	}

	private bool Matches(Callback call)
	{
		return mCallback != null && mCallback.Equals(call);
	}

	// Runs the delegates in order; ones removed by an earlier delegate are skipped, ones added run next time.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null || list.Count == 0)
		{
			return;
		}
		EventDelegate[] copy = list.ToArray();
		for (int i = 0; i < copy.Length; i++)
		{
			EventDelegate del = copy[i];
			if (del != null && del.mCallback != null && list.Contains(del))
			{
				del.mCallback();
			}
		}
	}

	// Adds the callback unless the list already holds it.
	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		if (list == null)
		{
			return null;
		}
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i] != null && list[i].Matches(callback))
			{
				return list[i];
			}
		}
		EventDelegate del = new EventDelegate(callback);
		list.Add(del);
		return del;
	}

	public static void Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null)
		{
			return;
		}
		list.Clear();
		if (callback != null)
		{
			list.Add(new EventDelegate(callback));
		}
	}
}
