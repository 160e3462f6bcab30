/*
 * Moves a camera parallel to the ball while keeping the angle it was placed at. Reset restores the
 * initial pose and derives railOffset: the horizontal vector back from the point where its forward
 * ray meets the ground plane y = 0, with a height of the initial y plus 1. Each frame the camera
 * sits at the clamped ball position plus that offset. Scenery tagged CameraCollision above that
 * spot lifts the camera onto it, aimed at the ball.
 */
using UnityEngine;
using Torravan;

namespace NorroLin
{
    public class RailCamera : GameBehaviour
    {
        Vector3 initPosition;
        Quaternion initRotation;
        Vector3 railOffset;
        readonly float lookatBallOffsetY = 1.0f;
        readonly float ballTraceSpeed = 20.0f;

        public static RailCamera Create(GameObject go)
        {
            RailCamera rc = go.AddComponent<RailCamera>();
            rc.Init();
            return rc;
        }

        void Init()
        {
            initPosition = transform.position;
            initRotation = transform.rotation;
        }

        void Update()
        {
            UpdateRailCamera(true);
        }

        public void Reset()
        {
            transform.position = initPosition;
            transform.rotation = initRotation;

            Plane plane = new Plane();
            plane.SetNormalAndPosition(Vector3.up, Vector3.zero);
            Ray ray = new Ray(transform.position, transform.forward);
            float dist = 0.0f;
            bool cpflag = plane.Raycast(ray, out dist);
            DebugUtils.Assert(cpflag, "Not cross point!!");

            // Example: a camera at (0, 10, -10) looking 45 degrees down meets the ground after
            // about 14.14 units, so the offset is (0, 10, -10), and its y is then set to 11.
            railOffset = -transform.forward * dist;
            railOffset.y = transform.position.y + lookatBallOffsetY;

            UpdateRailCamera(false);
        }

        private void UpdateRailCamera(bool isSmooth)
        {
            Transform ball = SingletonMono<JuegoSceneManager>.instance.GetBall();

            Vector3 ballpos = ball.position;
            // The clamp stops the camera from following the ball beyond ±53 on x and ±35 on z.
            ballpos.x = Mathf.Clamp(ballpos.x, -53f, 53f);
            ballpos.z = Mathf.Clamp(ballpos.z, -35f, 35f);
            Vector3 campos = ballpos + railOffset;
            campos.y = railOffset.y;

            Vector3 from = campos + new Vector3(0, 30.0f, 0);
            Ray ray = new Ray(from, Vector3.down);
            // The ray starts 30 units above the rail spot. The first CameraCollision hit in the
            // result that lies higher than the rail height is used, and RaycastAll does not order
            // its hits.
            RaycastHit[] hits = Physics.RaycastAll(ray);
            foreach (var hit in hits)
            {
                if (hit.collider.tag == "CameraCollision")
                {
                    Vector3 retpos = hit.point;
                    if(retpos.y > campos.y)
                    {
                        Vector3 oldPos = transform.position;
                        float time = ballTraceSpeed * Time.deltaTime;
                        if(time > 1.0f)
                        {
                            time = 1.0f;
                        }
                        if(isSmooth)
                        {
                            transform.position = Vector3.Lerp(oldPos, retpos, time);
                        }
                        else
                        {
                            transform.position = retpos; 
                        }
                        Vector3 lookat = ballpos;
                        lookat.y = lookatBallOffsetY;
                        transform.LookAt(lookat);

                        SingletonMono<JuegoCameraManager>.instance.SetDofParam(
                            transform.position,
                            lookat);
                        return;
                    }
                }
            }
            // Without such a hit, the camera snaps into place with no smoothing and no LookAt, so
            // it keeps the rotation that Reset restored.
            transform.position = campos;
            SingletonMono<JuegoCameraManager>.instance.SetDofParam(
                transform.position,
                ballpos);
            return;
        }
    }
}
