/*
 * Each LateUpdate, copies this transform's local scale into every camera on this object or its
 * children: x to near clip, y to far clip, z to field of view.
 */
using UnityEngine;

public class MayaCameraConverter : MonoBehaviour {

	private Camera[] _camera;

	// Use this for initialization
	void Awake () {
		_camera = GetComponentsInChildren<Camera>(true);
	}
	
	void LateUpdate () {
		for (int i = 0; i < _camera.Length; i++) {
			Camera c = _camera[i];
			c.nearClipPlane = transform.localScale.x;
			c.farClipPlane = transform.localScale.y;
			c.fieldOfView = transform.localScale.z;
		}
	}
}
