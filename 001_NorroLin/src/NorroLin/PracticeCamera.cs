/*
 * Keeps a camera on the far side of the player, on the line from the away goal point through the
 * player, and aims it at that goal point, with its height fixed at the initial y plus offsetY.
 * Each frame it eases toward that spot, and SetPlayer snaps it there first. Nothing moves until a
 * player is set, or while the player is within 3 units of the goal point.
 */
using UnityEngine;
using Torravan;

namespace NorroLin
{
    public class PracticeCamera : MonoBehaviour
    {
	    Transform player;
		Vector3 lookat;
        Vector3 initPos;
        Camera cam;
        readonly float cameraSpeed = 10f;
        float offsetY = 1f;
        
        public static PracticeCamera Create(GameObject go)
        {
            PracticeCamera pc = go.AddComponent<PracticeCamera>();
            pc.Init();
            return pc;
        }

        void Init()
        {
			lookat = SingletonMono<StadiumDataManager>.instance.GetPoint(MatchDef.Side.Away, StadiumData.PointType.Goal);
            initPos = transform.position;
        }

        public void SetPlayer(Transform player, float offsetY)
        {
            this.player = player;
            this.offsetY = offsetY;
            UpdateCamera(false);
        }

		void Update ()
        {
            UpdateCamera(true);
		}

        private void UpdateCamera(bool isSmooth)
        {
            if (player == null)
            {
                return;
            }

            Vector3 diff = player.transform.position - lookat;
            if (diff.magnitude > 3.0f)
			{
                // The distance from the goal point is 1.8 times the player's, kept between 6 and
                // the player's distance plus 5. At 4 units this gives 7.2; at 10 units, 18 is cut
                // to 15.
                float dist = diff.magnitude * 1.8f;
                dist = Mathf.Clamp(dist, 6, diff.magnitude + 5);
                Vector3 height = new Vector3(0, offsetY, 0);
                Vector3 newPos = diff.normalized * dist + lookat;
                newPos.y = initPos.y;

                Vector3 oldPos = transform.position;
                oldPos.y = initPos.y;
                transform.position = oldPos;

                // The lerp fraction scales with both playback speed factors; when isSmooth is
                // false it becomes 1, which snaps the camera.
                float time = cameraSpeed * Time.deltaTime * SingletonMono<JuegoSceneManager>.instance.currentPlaySpeed * SingletonMono<JuegoSceneManager>.instance.speedPlayback;
                time = Mathf.Clamp01(time);
                if(!isSmooth)
                {
                    time = 1.0f;
                }
                Vector3 campos = transform.position;
                newPos = Vector3.Lerp(campos, newPos, time);
                this.transform.position = (newPos + height);
                transform.LookAt(lookat + height);

                SingletonMono<JuegoCameraManager>.instance.SetDofParam(
                    transform.position,
                    player.position);
            }
        }
	}
}
