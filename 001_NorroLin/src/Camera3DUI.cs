/*
 * Gives 3D objects their own camera under the UI root, one that renders only layer 31. Create
 * returns the existing singleton, or adds the component and runs Init. Init then reuses a
 * "Camera3D" child or builds one, and points the camera's culling mask at that layer.
 * SetGameobjectToCameraLayer moves a hierarchy and its lights onto the layer so that only this
 * camera shows them. Release3DUICamera destroys the child and clears the singleton, which lets a
 * later Create build a new camera.
 */
using UnityEngine;


using Torravan;

public class Camera3DUI : SingletonMono<Camera3DUI>
{
	/// <summary>
	/// The camera mask and the light masks are both 1 &lt;&lt; 31. As a signed int that is
	/// int.MinValue, meaning only the top bit is set.
	/// </summary>
	public const int LAYER_3D = 31;

	private Camera camera;

	public static Camera3DUI Create(GameObject parentScene, Camera fromCamera = null)
	{
		// Once an instance exists, it is returned without calling Init, so a fromCamera passed on
		// a later call is ignored.
		if (instance != null) return instance;

		Camera3DUI component = GameObjectHelper.TryAddComponent<Camera3DUI>(parentScene);
		component.Init(fromCamera);

		return component;
	}

	public void Init(Camera fromCamera = null)
	{
		Transform uiCanvasRoot = UIManager.instance.uiRoot.gameObject.transform;
		Transform transCamera = uiCanvasRoot.Find("Camera");
		Camera camera = transCamera.gameObject.GetComponent<Camera>();

		Transform transCamera3D = uiCanvasRoot.Find("Camera3D");
		if (transCamera3D == null) {
			GameObject cameraObject3D = new GameObject();
			cameraObject3D.transform.parent = uiCanvasRoot;
			transCamera3D = cameraObject3D.transform;
			cameraObject3D.name = "Camera3D";
			if (fromCamera != null) {
				this.camera = fromCamera;
			} else {
				this.camera = GameObjectHelper.TryAddComponent<Camera>(cameraObject3D);
				this.camera.clearFlags = CameraClearFlags.Depth;
				this.camera.fieldOfView = 30.0f;
				// One depth above the UI camera, so this camera draws after the UI. The Depth
				// clear flag keeps the UI image underneath.
				this.camera.depth = camera.depth + 1;
				cameraObject3D.transform.localPosition = new Vector3(UIManager.instance.uiCamera.transform.localPosition.x, 0.0f, -300.0f);
			}
		} else {
			// When the child already exists, its own camera is reused and only the culling mask
			// below is reapplied.
			this.camera = fromCamera != null ? fromCamera : transCamera3D.gameObject.GetComponent<Camera>();
		}
		this.camera.cullingMask = ((int)1) << LAYER_3D;
	}

	public Camera GetCamera3D()
	{
		return this.camera;
	}

	public void SetGameobjectToCameraLayer(Transform root)
	{
		root.gameObject.layer = LAYER_3D;

		// Recurses so that every descendant, at any depth, gets the layer.
		foreach(Transform child in root)
		{
			SetGameobjectToCameraLayer(child);
		}

		// Only lights on the object being visited are changed here; the recursion reaches the
		// lights on the children.
		Light[] lighting = root.GetComponents<Light>();
		foreach(Light light in lighting)
		{
			light.cullingMask = ((int)1) << LAYER_3D;
		}
		
	}

	public void ReparentTo3D(Transform root)
	{
		Transform uiCanvasRoot = UIManager.instance.uiRoot.gameObject.transform;
		root.parent = uiCanvasRoot;
	}

	public void Release3DUICamera()
	{
		// Expects the "Camera3D" child to still be present under the UI root.
		Destroy(UIManager.instance.uiRoot.gameObject.transform.Find("Camera3D").gameObject);
		this.camera = null;
		
		Camera3DUI.ReleaseInstance();
	}

	public void SetCameraPosition(Vector3 vector3)
	{
		GetCamera3D().transform.localPosition = vector3;
	}
}
