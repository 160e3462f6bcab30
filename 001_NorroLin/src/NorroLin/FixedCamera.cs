/*
 * Turns the object it is added to toward a target. SetLookat stores the target and snaps the view
 * to it. Update then eases the look point toward the target each frame and passes the camera
 * position and look point to the camera manager for depth of field.
 */
using UnityEngine;
using Torravan;

namespace NorroLin
{
    /// <summary>
    /// 定点カメラです
    /// </summary>
    public class FixedCamera : MonoBehaviour {
        private readonly float speed = 15f;
        private Camera cam;
        private Transform lookat;
        private float offsetY;
        private CameraEventJson cameraEventJson;
        private Vector3 lastLookatPosition;
        

        public static FixedCamera Create(GameObject go)
        {
            FixedCamera fixedCamera = go.AddComponent<FixedCamera>();
            fixedCamera.Init();
            return fixedCamera;
        }
        
        private void Init()
        {

        }

        private Vector3 GetLookatPositon()
        {
            // Ball targets are kept no lower than offsetY, Player targets use a fixed height from
            // config, and other watch types use the raw position. cameraEventJson must already
            // have been set by SetLookat.
            Vector3 lpos = lookat.position;
            switch (cameraEventJson.watchType)
            {
                case CameraEventJson.WatchType.Ball:
                    {
                        if (lpos.y < offsetY)
                        {
                            lpos.y = offsetY;
                        }
                    }
                    break;
                case CameraEventJson.WatchType.Player:
                    lpos.y = GameConfig.norroLinConfig.playerLookatOffsetY;
                    break;
            }
            return lpos;
        }

        public void SetLookat(CameraEventJson cej, Transform lookat, float offsetY)
        {
            this.lookat = lookat;
            this.offsetY = offsetY;
            this.cameraEventJson = cej;

            Vector3 lpos = GetLookatPositon();
            // Snapping here also sets lastLookatPosition, so smoothing starts from the current
            // target instead of from the origin.
            UpdateCameraLookAt(lpos, false, 360);
        }

        private void UpdateCameraLookAt(Vector3 lookatPos, bool isSmooth, float rotSpeed = 360)
        {
            // step is the share of the remaining distance covered this frame: at 60 fps deltaTime
            // is about 0.0167, which gives 0.25. It is clamped to 1, so very long frames snap
            // straight to the target.
            float step = speed * Time.deltaTime;
			step = Mathf.Clamp01( step );
            Vector3 lpos = lookatPos;
            if (isSmooth)
            {
                lpos = Vector3.Lerp(lastLookatPosition, lookatPos, step);
                this.transform.LookAt(lpos);
            }
            this.transform.LookAt(lpos);

            this.lastLookatPosition = lpos;

            SingletonMono<JuegoCameraManager>.instance.SetDofParam(this.transform.position, lpos);
        }

        private void Update()
        {
            if (lookat == null)
            {
                return;
            }

            Vector3 lpos = GetLookatPositon();
            UpdateCameraLookAt(lpos, true, 360);

        }
    }
}
