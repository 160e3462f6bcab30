using UnityEngine;

/// <summary>
/// Long press detector on an NGUI collider: OnLongTap fires once when a press is held for
/// longTapTime seconds without being dragged away.
/// </summary>
public class NGUILongTap : MonoBehaviour
{
	public float longTapTime = 0.5f;
	public float dragCancelDistance = 20f;

	private bool isPressed = false;
	private bool isFired = false;
	private float pressTime = 0f;
	private Vector2 dragDistance = Vector2.zero;

	protected virtual void OnLongTap()
	{
	}

	protected virtual void Update()
	{
		if (isPressed && !isFired && Time.time - pressTime >= longTapTime)
		{
			isFired = true;
			OnLongTap();
		}
	}

	protected virtual void OnPress(bool pressed)
	{
		isPressed = pressed;
		if (pressed)
		{
			isFired = false;
			pressTime = Time.time;
			dragDistance = Vector2.zero;
		}
	}

	protected virtual void OnDrag(Vector2 delta)
	{
		dragDistance += delta;
		if (dragDistance.magnitude > dragCancelDistance)
		{
			isPressed = false;
		}
	}
}
