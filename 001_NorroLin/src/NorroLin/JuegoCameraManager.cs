/*
 * Owns the gameplay cameras and switches which one renders. Init instantiates the fixed, rail,
 * ball and player camera prefabs under the CameraBase child, registers each camera by GameObject
 * name in a dictionary per kind, and starts on the default camera. Each Set*Camera method
 * deactivates all cameras, activates one, records cameraType and hands that camera to the
 * post-effect controller, and GetCamera maps cameraType back to that camera. Update moves the
 * shared audio listener to the active camera, pushes the depth-of-field parameters to the
 * renderers, and drives the per-frame motion of the anime, ball-follow and player-follow modes.
 * The ball and player modes share one smoothed look-at point, and SetDofParam turns the distance
 * from camera to target into focal distances.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Torravan;

namespace NorroLin
{
    public class JuegoCameraManager : SingletonMono<JuegoCameraManager>
    {
        public enum CameraType
        {
            Default,		// ホーム画面で使用するカメラ
            Anime,			// アニメーションカメラ
            Fixed,			// 固定カメラ
            Rail,			// 追従カメラ
            Practice,		// 右足左足カメラ
            BallFixed,		// ボール追尾カメラ
            PlayerFixed,    // プレイヤー追尾カメラ
        }

        /// <summary>
        /// Selects which camera GetCamera returns and which per-frame branch Update runs; each
        /// Set*Camera method writes it after activating its camera.
        /// </summary>
        public CameraType cameraType { get; private set; }
        /// <summary>
        /// Absolute world height of the ball look-at point: it replaces the ball's y rather than
        /// being added to it. SetBallFixedCamera sets it.
        /// </summary>
        private float lookatBallOffsetY = 1.0f;
        private float lookatPlayerOffsetY = 1.0f;

        /// <summary>
        /// Per-second rate for the follow-camera lerp, multiplied by Time.deltaTime and clamped to
        /// 1, so at 60 fps a value of 20 covers about a third of the remaining distance each frame.
        /// </summary>
        private float ballTraceSpeed = 20.0f;
        private float playerTraceSpeed = 20.0f;

        // ポストエフェクト
        public float cocNearOffset = 3.65f;
        /// <summary>
        /// SetDofParam adds cocNearOffset to the distance from camera to target to get the near
        /// focal distance, adds cocFarOffset to that for the far one, and copies dofBlurSize into
        /// the blur size on every call.
        /// </summary>
        public float cocFarOffset = 20.0f;
        public float dofBlurSize = 0.0016f;
        /// <summary>
        /// SetDofParam reads and writes these accessors, and Update passes whatever they hold to
        /// the renderers each frame.
        /// </summary>
        public DOFPostEffectParams GetDOFParams() { return m_dofParams; }
        public void SetDOFParams(DOFPostEffectParams parameters) { m_dofParams = parameters; }
        public NearFarCOCPostEffectParams GetCOCParams() { return m_cocParams; }
        public void SetCOCParams(NearFarCOCPostEffectParams parameters) { m_cocParams = parameters; }

        private GameObject cameraBase;
        private Camera defaultCamera;
        private Camera practiceCamera;
        private PracticeCamera pc;
        private Camera animeCamera;
        private Animator cameraAnimator;
        private GameObject railCameraBase;
        /// <summary>
        /// The now* fields hold the camera last chosen for each kind, and GetCamera returns them,
        /// so Init assigns each one before any mode can select it.
        /// </summary>
        private Camera nowRailCamera;
        private Camera nowFixedCamera;
        private GameObject ballFixedCameraBase;
        private Camera nowBallFixedCamera;
        /// <summary>
        /// Look-at point from the previous ball- or player-follow frame, shared by both modes. The
        /// smooth path lerps from it, and the immediate path resets it to the raw target.
        /// </summary>
        private Vector3 lastLookatPosition;
        private GameObject playerFixedCameraBase;
        private Camera nowPlayerFixedCamera;
        private Transform playerTrans;

        /// <summary>
        /// Source of the angles and radius for the ball and player follow cameras. It must be set
        /// before either Update branch runs, which is why SetBallFixedCamera and
        /// SetPlayerFixedCamera assign it first.
        /// </summary>
        private CameraEventJson cameraEventJson;
        /// <summary>
        /// Cameras are keyed by their GameObject name in the prefab. A repeated name raises an
        /// assertion, and the later camera overwrites the earlier entry.
        /// </summary>
        private Dictionary<string, Camera> railCamera = new Dictionary<string, Camera>();
        private Dictionary<string, Camera> fixedCamera = new Dictionary<string, Camera>();
        private Dictionary<string, Camera> ballFixedCamera = new Dictionary<string, Camera>();
        private Dictionary<string, Camera> playerFixedCamera = new Dictionary<string, Camera>();
        /// <summary>
        /// The sound manager's listener object, moved to the active camera each frame so that audio
        /// follows the view.
        /// </summary>
        private GameObject audioListener;

        private DOFPostEffectParams m_dofParams;
        private NearFarCOCPostEffectParams m_cocParams;
        private PostEffectController m_postEffectController = null;
        private NearFarCOCPostEffectRenderer m_cocPostEffectRenderer = null;
        private DOFPostEffectRenderer m_dofPostEffectRenderer = null;

        /// <summary>
        /// Anime playback is driven by hand. animeCameraTime accumulates seconds, animeCameraLength
        /// is the length of the matched clip (0 if no clip matched), and their ratio is the
        /// normalized time passed to Animator.Play.
        /// </summary>
        private float animeCameraTime;
        private float animeCameraLength;
        private float animeCameraSpeed;
        private string animeCameraName;

        /// <summary>
        /// Init runs only from here, so the component must be created this way for its cameras and
        /// post effects to exist.
        /// </summary>
        public static JuegoCameraManager Create(GameObject go)
        {
            JuegoCameraManager jcm = go.AddComponent<JuegoCameraManager>();
            jcm.Init();
            return jcm;
        }

        /// <summary>
        /// Needs a CameraBase child holding DefaultCamera and PracticeCamera, and needs the sound
        /// manager to exist already. The post-effect controller is built first because
        /// SetDefaultCamera, at the end, calls SetSourceCamera on it.
        /// </summary>
        private void Init()
        {
            m_dofParams = DOFPostEffectParams.Instance();
            m_cocPostEffectRenderer = new NearFarCOCPostEffectRenderer();
            m_dofPostEffectRenderer = new DOFPostEffectRenderer(m_cocPostEffectRenderer, new SeparableBlurPostEffectRenderer());
            GameObject ppObject = new GameObject("PostEffect");
            ppObject.transform.SetParent(gameObject.transform);
            m_postEffectController = ppObject.AddComponent<PostEffectController>();
            m_postEffectController.AddPostEffect(m_dofPostEffectRenderer);
            // The controller starts off, and only SetPostEffectEnable turns it on.
            m_postEffectController.enabled = false;

            audioListener = SingletonMono<SoundManager>.instance.GetAudioListener().gameObject;

            cameraBase = gameObject.transform.FindChild("CameraBase").gameObject;

            GameObject dc = cameraBase.transform.FindChild("DefaultCamera").gameObject;
            defaultCamera = dc.GetComponent<Camera>();

            GameObject pc = cameraBase.transform.FindChild("PracticeCamera").gameObject;
            practiceCamera = pc.GetComponent<Camera>();
            // The local pc is the GameObject; this.pc is the PracticeCamera component added to it,
            // which SetPracticeCamera uses.
            this.pc = PracticeCamera.Create(pc);

            // 固定カメラ
            {
                GameObject resPrefab = BundleResource.Load<GameObject>("Prefabs/SceneObject/SceneNorroLin/Camera/FixedCamera.prefab");
                GameObject fixedCameraBase = GameObjectHelper.Instantiate<GameObject>(resPrefab);
                fixedCameraBase.transform.SetParent(cameraBase.transform);
                // 子供カメラを登録
                Camera[] cameras = fixedCameraBase.GetComponentsInChildren<Camera>();
                // Each child camera gets the culling mask and a FixedCamera component, then is
                // deactivated. nowFixedCamera ends up as the last camera found, so it holds a
                // camera before any SetFixedCamera call.
                foreach (var cam in cameras)
                {
                    string name = cam.gameObject.name;
                    if (fixedCamera.ContainsKey(name))
                    {
                        DebugUtils.Assert(false, "multiple fixed camera name : " + name);
                    }
                    Camera fixedCam = cam.gameObject.GetComponent<Camera>();
                    ApplyCameraCullingMask(fixedCam);
                    fixedCamera[name] = fixedCam;
                    FixedCamera.Create(fixedCam.gameObject);
                    fixedCam.gameObject.SetActive(false);
                    nowFixedCamera = fixedCam;
                }
            }

            // レールカメラ
            {
                string prfName = "Prefabs/SceneObject/SceneNorroLin/Camera/RailCamera.prefab";
                railCameraBase = SetCameraDictionary(prfName, railCamera);
                // 子供カメラを登録
                Camera[] cameras = railCameraBase.GetComponentsInChildren<Camera>(true);
                foreach (var cam in cameras)
                {
                    RailCamera.Create(cam.gameObject);
                }
                // The first rail camera is the starting choice, so Rail mode has a camera to
                // return before any SetRailCamera call.
                nowRailCamera = cameras[0];
            }

            // ボール注視カメラ
            {
                ballFixedCameraBase = SetCameraDictionary("Prefabs/SceneObject/SceneNorroLin/Camera/BallCamera.prefab", ballFixedCamera);
                Camera[] cameras = ballFixedCameraBase.GetComponentsInChildren<Camera>(true);
                // Only the first camera of this prefab is used as the follow camera; the
                // dictionary serves SetDisableAllCamera.
                nowBallFixedCamera = cameras[0];
            }

            // プレイヤー注視カメラ
            {
                playerFixedCameraBase = SetCameraDictionary("Prefabs/SceneObject/SceneNorroLin/Camera/PlayerCamera.prefab", playerFixedCamera);
                Camera[] cameras = playerFixedCameraBase.GetComponentsInChildren<Camera>(true);
                nowPlayerFixedCamera = cameras[0];
            }

            // Leaves the default camera active and cameraType at Default.
            SetDefaultCamera();
        }

        /// <summary>
        /// Instantiates the prefab under CameraBase, registers each child camera by name in dict
        /// with the shared culling mask, deactivates each one, and returns the instance root so the
        /// caller can look the cameras up again.
        /// </summary>
        private GameObject SetCameraDictionary(string prfName,Dictionary<string,Camera> dict)
        {
            GameObject resPrefab = BundleResource.Load<GameObject>(prfName);
            GameObject go = GameObjectHelper.Instantiate<GameObject>(resPrefab);
            go.transform.SetParent(cameraBase.transform);
            // 子供カメラを登録
            Camera[] cameras = go.GetComponentsInChildren<Camera>();
            foreach (var cam in cameras)
            {
                string name = cam.gameObject.name;
                if (dict.ContainsKey(name))
                {
                    DebugUtils.Assert(false, "multiple camera name : " + prfName + ":" + name);
                }
                Camera rc = cam.gameObject.GetComponent<Camera>();
                ApplyCameraCullingMask(rc);
                dict[name] = rc;
                rc.gameObject.SetActive(false);
            }
            return go;
        }

        void Update()
        {            
            // Pushed every frame because SetDofParam, which RailCamera and PracticeCamera also
            // call, only updates the stored params and not the renderers.
            m_cocPostEffectRenderer.SetCOCParams(m_cocParams);
            m_dofPostEffectRenderer.SetDOFParams(m_dofParams);
            Camera cam = GetCamera();
            // The listener takes the position the active camera has at this point, before this
            // method moves the ball or player camera.
            audioListener.transform.position = cam.transform.position;
            switch (cameraType)
            {
                case CameraType.Anime:
                    if (animeCamera != null)
                    {
                        // SetAnimationCamera sets the depth to 1.0. A value in [0, 1) is only
                        // logged, and playback continues.
                        if (animeCamera.depth >= 0.0f && animeCamera.depth < 1.0f)
                        {
                            DebugUtils.LogError("anime camera depth is " + animeCamera.depth);
                        }
                        // The length stays 0 when no clip named animeCameraName was found, which
                        // skips advancing. Example: with speed 1, deltaTime 0.02, playback 1 and
                        // length 4, time grows by 0.02 per frame and the normalized time by 0.005;
                        // the clamp holds the last pose once the clip ends.
                        if (animeCameraLength > 0.0f)
                        {
                            float time = animeCameraSpeed * Time.deltaTime * SingletonMono<JuegoSceneManager>.instance.speedPlayback;
                            animeCameraTime += time;
                            float playTime = animeCameraTime / animeCameraLength;
                            playTime = Mathf.Clamp01(playTime);
                            cameraAnimator.Play(animeCameraName, 0, playTime);
                        }
                    }
                    break;
                case CameraType.BallFixed:
                    UpdateBallFixedCamera(true);
                    break;
                case CameraType.PlayerFixed:
                    UpdatePlayerFixedCamera(true);
                    break;
            }
        }

        /// <summary>
        /// Places the camera at the ball position, raised to at least 0.5, plus forward rotated by
        /// angleX and angleY and scaled by radius. For example, angleX 0, angleY 180 and radius 10
        /// give an offset of (0, 0, -10). With isSmooth, both position and look-at lerp toward
        /// their targets; otherwise the position snaps and the look-at is the raw target.
        /// </summary>
        private void UpdateBallFixedCamera(bool isSmooth)
        {
            Transform ball = SingletonMono<JuegoSceneManager>.instance.GetBall();

            Vector3 angle = new Vector3(cameraEventJson.angleX, cameraEventJson.angleY, 0);
            Quaternion qtn = Quaternion.Euler(angle);
            Vector3 offset = qtn * Vector3.forward * cameraEventJson.radius;

            Vector3 lookat = ball.position;
            lookat.y = lookatBallOffsetY;

            Vector3 campos = ball.position;
            if (campos.y < 0.5f)
            {
                campos.y = 0.5f;// 地面に近くなるのを回避（見づらくなるので）
            }
            Vector3 newPos = campos + offset;

            Vector3 oldPos = nowBallFixedCamera.gameObject.transform.position;
            // The lerp fraction is clamped so a long frame cannot overshoot past the target.
            float time = ballTraceSpeed * Time.deltaTime;
            time = Mathf.Clamp01(time);

            if (isSmooth)
            {
                nowBallFixedCamera.gameObject.transform.position = Vector3.Lerp(oldPos, newPos, time);
                // Lerping from lastLookatPosition makes the aim ease in step with the position.
                lookat = Vector3.Lerp(lastLookatPosition, lookat, time);
            }
            else
            {
                nowBallFixedCamera.gameObject.transform.position = newPos;
            }

            nowBallFixedCamera.gameObject.transform.LookAt(lookat);

            // Saved after LookAt so the next smooth frame starts from the point the camera
            // actually aimed at.
            lastLookatPosition = lookat;

            SetDofParam(nowBallFixedCamera.gameObject.transform.position, lookat);
        }

        /// <summary>
        /// Works like the ball version, but the target is playerTrans with its y replaced by the
        /// offset, and the camera position is built from that look-at point, so no 0.5 floor
        /// applies. playerTrans must first be set by SetPlayerFixedCamera.
        /// </summary>
        private void UpdatePlayerFixedCamera(bool isSmooth)
        {
            Vector3 angle = new Vector3(cameraEventJson.angleX, cameraEventJson.angleY, 0);
            Quaternion qtn = Quaternion.Euler(angle);
            Vector3 offset = qtn * Vector3.forward * cameraEventJson.radius;

            Vector3 lookat = playerTrans.position;
            lookat.y = lookatPlayerOffsetY;

            Vector3 newPos = lookat + offset;

            Vector3 oldPos = nowPlayerFixedCamera.gameObject.transform.position;
            float time = playerTraceSpeed * Time.deltaTime;
            time = Mathf.Clamp01(time);

            if (isSmooth)
            {
                nowPlayerFixedCamera.gameObject.transform.position = Vector3.Lerp(oldPos, newPos, time);
                lookat = Vector3.Lerp(lastLookatPosition, lookat, time);
            }
            else
            {
                nowPlayerFixedCamera.gameObject.transform.position = newPos;
            }
            
            nowPlayerFixedCamera.gameObject.transform.LookAt(lookat);

            lastLookatPosition = lookat;

            SetDofParam(nowPlayerFixedCamera.gameObject.transform.position, lookat);
        }

        /// <summary>
        /// Stores the speed only once an animation camera has been loaded, but always forwards it
        /// to the camera event and stadium managers.
        /// </summary>
        public void SetAnimationSpeed(float speed)
        {
            if (cameraAnimator != null)
            {
                animeCameraSpeed = speed;
            }
            SingletonMono<CameraEventManager>.instance.SetSpeed(speed);
            SingletonMono<StadiumManager>.instance.SetAnimationSpeed(speed);
        }

        /// <summary>
        /// Update(0) applies the first frame's pose at once instead of waiting for the animator's
        /// next evaluation.
        /// </summary>
        private void PlayAnimation(string animName)
        {
            if (cameraAnimator != null)
            {
                cameraAnimator.Play(animName, 0, 0f);
                cameraAnimator.Update(0f);
            }
        }

        public CameraType GetCameraType()
        {
            return cameraType;
        }

        public void SetCameraType(CameraType camType)
        {
            cameraType = camType;
        }

        /// <summary>
        /// Deactivates each registered camera but leaves the CameraBase parent active; the calling
        /// Set*Camera method then activates its own camera.
        /// </summary>
        private void SetDisableAllCamera()
        {
            defaultCamera.gameObject.SetActive(false);
            if (animeCamera != null)
            {
                animeCamera.gameObject.SetActive(false);
            }
            practiceCamera.gameObject.SetActive(false);

            foreach (var cam in railCamera)
            {
                cam.Value.gameObject.SetActive(false);
            }
            foreach (var cam in fixedCamera)
            {
                cam.Value.gameObject.SetActive(false);
            }
            foreach (var cam in ballFixedCamera)
            {
                cam.Value.gameObject.SetActive(false);
            }
            foreach (var cam in playerFixedCamera)
            {
                cam.Value.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// When flag is true, the named camera becomes nowFixedCamera, is activated and becomes the
        /// post-effect source. A name not in the dictionary is logged first.
        /// </summary>
        private void SetEnableFixedCamera(string cameraName, bool flag)
        {
            SetDisableAllCamera();
            if (flag)
            {
                if (!fixedCamera.ContainsKey(cameraName))
                {
                    DebugUtils.LogError(cameraName + " is not in FixedCamera");
                }
                nowFixedCamera.gameObject.SetActive(false);
                nowFixedCamera = fixedCamera[cameraName];
                nowFixedCamera.gameObject.SetActive(true);
                m_postEffectController.SetSourceCamera(nowFixedCamera, UIManager.instance.bgCamera.cachedCamera);
            }
            else
            {
                if (fixedCamera.ContainsKey(cameraName))
                {
                    fixedCamera[cameraName].gameObject.SetActive(false);
                }
            }
        }

        public void SetDefaultCamera()
        {
            SetDisableAllCamera();
            defaultCamera.gameObject.SetActive(true);
            cameraType = CameraType.Default;
            m_postEffectController.SetSourceCamera(defaultCamera, UIManager.instance.bgCamera.cachedCamera);
        }

        /// <summary>
        /// Activates the practice camera and gives it the player transform and height offset; from
        /// then on, PracticeCamera moves itself.
        /// </summary>
        public void SetPracticeCamera(Transform trans, float offsetY)
        {
            SetDisableAllCamera();
            practiceCamera.gameObject.SetActive(true);
            pc.SetPlayer(trans, offsetY);
            cameraType = CameraType.Practice;
            m_postEffectController.SetSourceCamera(practiceCamera, UIManager.instance.bgCamera.cachedCamera);
        }

        /// <summary>
        /// Reset restores the chosen rail camera's prefab pose and recomputes its rail offset each
        /// time it is selected.
        /// </summary>
        public void SetRailCamera(string cameraName)
        {
            SetDisableAllCamera();
            if (!railCamera.ContainsKey(cameraName))
            {
                DebugUtils.LogError("No rail camera : " + cameraName);
            }
            nowRailCamera = railCamera[cameraName];
            nowRailCamera.gameObject.SetActive(true);
            RailCamera rc = nowRailCamera.gameObject.GetComponent<RailCamera>();
            rc.Reset();
            cameraType = CameraType.Rail;
            m_postEffectController.SetSourceCamera(nowRailCamera, UIManager.instance.bgCamera.cachedCamera);
        }

        /// <summary>
        /// cameraType is set after SetEnableFixedCamera so that GetCamera returns the new
        /// nowFixedCamera when fetching its FixedCamera component.
        /// </summary>
        public void SetFixedCamera(CameraEventJson cej, Transform lookatTrans, float offsetY)
        {
            SetEnableFixedCamera(cej.cameraName, true);
            cameraType = CameraType.Fixed;
            FixedCamera fc = GetCamera().gameObject.GetComponent<FixedCamera>();
            fc.SetLookat(cej, lookatTrans, offsetY);
        }

        /// <summary>
        /// The event data is stored before the immediate update because UpdateBallFixedCamera reads
        /// its angles and radius. The non-smooth call snaps the camera and resets
        /// lastLookatPosition, so the first smooth frame does not start from the previous mode's
        /// aim.
        /// </summary>
        public void SetBallFixedCamera(CameraEventJson cameraEventJson, float offsetY)
        {
            this.cameraEventJson = cameraEventJson;

            SetDisableAllCamera();
            nowBallFixedCamera.gameObject.SetActive(true);
            lookatBallOffsetY = offsetY;
            m_postEffectController.SetSourceCamera(nowBallFixedCamera, UIManager.instance.bgCamera.cachedCamera);
            cameraType = CameraType.BallFixed;

            UpdateBallFixedCamera(false);
        }

        /// <summary>
        /// playerTrans and the height offset are assigned before UpdatePlayerFixedCamera, which
        /// reads both, snaps the camera and resets lastLookatPosition.
        /// </summary>
        public void SetPlayerFixedCamera(CameraEventJson cameraEventJson, Transform playerTrans, float offsetY)
        {
            this.cameraEventJson = cameraEventJson;

            SetDisableAllCamera();
            nowPlayerFixedCamera.gameObject.SetActive(true);
            m_postEffectController.SetSourceCamera(nowPlayerFixedCamera, UIManager.instance.bgCamera.cachedCamera);
            this.playerTrans = playerTrans;
            lookatPlayerOffsetY = offsetY;
            cameraType = CameraType.PlayerFixed;

            UpdatePlayerFixedCamera(false);
        }

        /// <summary>
        /// Builds the bundle path of a scene's camera-animation prefab from the scene name.
        /// </summary>
        public static string GetCameraAnimationPath(string sceneName)
        {
            return "Init/MatchBundles/JuegoAnimations/" + sceneName + "/Event/CameraAnimation.prefab";
        }

        /// <summary>
        /// Replaces any previously loaded camera-animation prefab with a fresh instance for
        /// sceneName, then prepares cameraName for the manual playback that Update drives.
        /// </summary>
        public void SetAnimationCamera(string sceneName, string cameraName)
        {
            SetDisableAllCamera();
            if (animeCamera != null)
            {
                animeCamera.gameObject.SetActive(true);
                m_postEffectController.SetSourceCamera(animeCamera, UIManager.instance.bgCamera.cachedCamera);
            }
            if (cameraAnimator != null)
            {
                // The Animator sits on the root of the previous instance, so destroying its
                // GameObject removes that whole prefab instance.
                GameObjectHelper.Destroy(cameraAnimator.gameObject);
            }

            string path = GetCameraAnimationPath(sceneName);
            GameObject resPrefab = BundleResource.Load<GameObject>(path);
            GameObject go = GameObjectHelper.Instantiate<GameObject>(resPrefab);

            // Removes the prefab's own listener so it does not compete with the shared listener
            // that Update moves to the active camera.
            AudioListener al = go.GetComponentInChildren<AudioListener>();
            if (al)
            {
                GameObject.Destroy(al);
            }
            go.transform.SetParent(cameraBase.transform);
            animeCamera = go.GetComponentInChildren<Camera>();
            animeCamera.depth = 1.0f;
            m_postEffectController.SetSourceCamera(animeCamera, UIManager.instance.bgCamera.cachedCamera);
            cameraAnimator = go.GetComponent<Animator>();
            // Speed 0 stops the animator from advancing on its own; Update sets the normalized
            // time every frame instead.
            cameraAnimator.speed = 0.0f;

            animeCameraSpeed = JuegoSceneManager.defaultPlaySpeed;
            animeCameraName = cameraName;
            animeCameraTime = 0.0f;
            animeCameraLength = 0.0f;
            RuntimeAnimatorController rac = cameraAnimator.runtimeAnimatorController;
            AnimationClip[] clips = rac.animationClips;
            // Finds the clip length by name. Without a match, animeCameraLength stays 0 and Update
            // never advances playback.
            for (int i = 0; i < clips.Length; i++)
            {
                if (clips[i].name == cameraName)
                {
                    animeCameraLength = clips[i].length;
                    break;
                }
            }
            PlayAnimation(cameraName);
            // Aims the camera at once if its rig has a look-at component, rather than waiting for
            // that component's LateUpdate.
            LookAtTargetObject ltoj = animeCamera.GetComponent<LookAtTargetObject>();
            if (ltoj)
            {
                ltoj.UpdateLookAtTarget();
            }
            cameraType = CameraType.Anime;
        }

        /// <summary>
        /// Returns null for a cameraType outside the enum. In Anime mode it returns animeCamera,
        /// which is null until an animation camera has been loaded.
        /// </summary>
        public Camera GetCamera()
        {
            switch (cameraType)
            {
                case CameraType.Default:
                    return defaultCamera;
                case CameraType.Anime:
                    return animeCamera;
                case CameraType.Fixed:
                    return nowFixedCamera;
                case CameraType.Rail:
                    return nowRailCamera;
                case CameraType.Practice:
                    return practiceCamera;
                case CameraType.BallFixed:
                    return nowBallFixedCamera;
                case CameraType.PlayerFixed:
                    return nowPlayerFixedCamera;
            }
            return null;
        }

        /// <summary>
        /// Both conversions go through whichever camera is currently active, so their results
        /// change when the mode switches.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position, Vector3? offset = null)
        {
            return NGUIUtil.ScreenToWorldPoint(GetCamera(), position, offset);
        }

        public Vector3 WorldToScreenPoint(Vector3 position, Vector2? offset = null, bool isLimit = false, Vector2? size = null)
        {
            return NGUIUtil.WorldToScreenPoint(GetCamera(), position, offset, isLimit, size);
        }

        /// <summary>
        /// カメラのカリングを適用する。
        /// </summary>
        /// <param name="cam">カメラ</param>
        private void ApplyCameraCullingMask(Camera cam)
        {
            // Every registered fixed, rail, ball and player camera gets this same mask.
            cam.cullingMask = 220160;
        }

        /// <summary>
        /// Toggles the CameraBase parent, which holds the default and practice cameras and every
        /// loaded camera instance, without touching each camera's own active state.
        /// </summary>
        public void SetAllCameraEnable(bool flag)
        {
            cameraBase.SetActive(flag);
        }

        /// <summary>
        /// The requested flag takes effect only when none of three checks applies: a device model
        /// match, the debug quality menu's DOF-ignore option, or post effects being turned off in
        /// the game options. Any of these forces the controller off.
        /// </summary>
        public void SetPostEffectEnable(bool flag)
        {
            string deviceModel = SystemInfo.deviceModel.ToLower();

            if(deviceModel.IndexOf("samsung") >= 0) {
                m_postEffectController.enabled = false;
                return;
            }
            if (DebugQualityMenu.instance != null && DebugQualityMenu.instance.isIgnoreDOF)
            {
                m_postEffectController.enabled = false;
                return;
            }
            if (!GameOptions.UsePostEffect())
            {
                m_postEffectController.enabled = false;
                return;
            }

            m_postEffectController.enabled = flag;
        }

        /// <summary>
        /// DOFの設定。フォーカス距離をリアルタイムで変えられる。
        /// </summary>
        public void SetDofParam(Vector3 cameraPos, Vector3 lookat)
        {
            // Example: a camera 10 units from its target gives a near focal distance of 13.65 and
            // a far one of 33.65 with the default offsets.
            float focus_dist = (cameraPos - lookat).magnitude;
            NearFarCOCPostEffectParams cocParam = GetCOCParams();
            cocParam.NearFocalDist = focus_dist + cocNearOffset;
            cocParam.FarFocalDist = cocParam.NearFocalDist + cocFarOffset;
            SetCOCParams(cocParam);

            DOFPostEffectParams dofParams = GetDOFParams();
            dofParams.DOFBlurNormalizedSize = dofBlurSize;
            SetDOFParams(dofParams);
        }
    }
}
