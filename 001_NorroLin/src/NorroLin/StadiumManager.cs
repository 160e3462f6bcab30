/*
 * Builds the match stadium over several frames and then controls it. Create adds the component and
 * starts InitLoad, which loads and parents the stadium, instantiates both goals, switches the
 * background camera to a skybox after saving its flags and colour, applies lighting, caches
 * animators and creates the LightManager before setting isInit. Reverse, SetBall and
 * GetStadiumLightingData use fields set during the load, so wait for isInit; OnDestroy restores
 * the saved camera settings.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Torravan;

namespace NorroLin
{
	public class StadiumManager : SingletonMono<StadiumManager>
	{
		public StadiumManager(){}
		public bool isInit{ get; private set; }

		Transform m_stadiumTransform;
		StadiumLightingController m_lightingController;
		Animator[] stadiumAnimator;
		GoalController m_goalAway;
		Color m_prevBGCameraColor;
		CameraClearFlags m_prevBGCameraClearFlags;
		
		/// <summary>
		/// 生成
		/// </summary>
		/// <param name="go">ゲームオブジェクト</param>
		/// <returns>クラス</returns>
		public static StadiumManager Create(GameObject go)
		{
			// 生成することによってクラスを返却
			var stadiumManager = go.AddComponent<StadiumManager>();
			stadiumManager.Init();
			return stadiumManager;
		}
		
		/// <summary>
		/// 初期化
		/// </summary>
		private void Init()
		{
			StartCoroutine( InitLoad() );
		}

		IEnumerator InitLoad()
		{
			m_lightingController = null;
			m_stadiumTransform = null;

			//スタジアム読みだし
			m_lightingController = StadiumLoader.LoadStadium(MatchWork.instance.stadiumType);
			m_stadiumTransform = m_lightingController.gameObject.transform;

			//スタジアムを親に
			m_stadiumTransform.parent = gameObject.transform;
			// Each yield spreads the load over another frame.
			yield return null;

			//ゴールを読み出し
			ProfilerUtility.BeginSample("Instantiate goals");
			{
				var db = MasterData.GetDatabase();

				TransformData td;
				if ( !db.GoalTransformDataSet.TryGetValue( "GoalHome", out td ) )
				{
					DebugUtils.LogError("Transform Data for goal home doesn't exist !");
				}
				// Goals go under this object rather than the stadium, so Reverse rotates the
				// stadium without moving them.
				StadiumLoader.InstantiateGoalModel(m_stadiumTransform.parent, td);

				if ( !db.GoalTransformDataSet.TryGetValue( "GoalAway", out td ) )
				{
					DebugUtils.LogError("Transform Data for goal away doesn't exist !");
				}
				m_goalAway = StadiumLoader.InstantiateGoalWithCloth(m_stadiumTransform.parent, td);
			}
			ProfilerUtility.EndSample();
			yield return null;
			
			//背景更新
			var bgCamera = UIManager.instance.bgCamera.cachedCamera;
			ProfilerUtility.BeginSample("ApplyStadiumSettings");

			if (null != bgCamera)
			{
				m_prevBGCameraClearFlags = bgCamera.clearFlags;
				m_prevBGCameraColor = bgCamera.backgroundColor;
				
				// クリアフラグ
				bgCamera.clearFlags = CameraClearFlags.Skybox;
			}

			//照明のセットアップ
			StadiumLoader.ApplyStadiumSettings(m_lightingController, bgCamera, MatchWork.instance.stdaiumLightingType);
			ProfilerUtility.EndSample();

			ProfilerUtility.BeginSample("GetComponentInChildren");
			// Captured once; animators added later are not affected by SetAnimationSpeed.
			stadiumAnimator = m_lightingController.gameObject.GetComponentsInChildren<Animator>();
			ProfilerUtility.EndSample();

			// ステージのライト制御マネージャー
			LightManager.Create(gameObject);
			// Set only after every step, so it is true once the stadium, goals, lighting and
			// animators are ready.
			isInit = true;
			yield return null;
		}
		
		/// <summary>
		/// アニメーションスピードを変更する
		/// </summary>
		/// <param name="speed"></param>
		public void SetAnimationSpeed(float speed){
			if (stadiumAnimator == null) {
				return;
			}
			// k caches the length so it is read once.
			for(int k = stadiumAnimator.Length, i = 0; i < k; i++)
			{
				Animator animator = stadiumAnimator[i];
				animator.speed = speed;
			}
		}

		/// <summary>
		/// ホーム・アウエーチーム反転
		/// </summary>
		/// <param name="flag"></param>
		public void Reverse(bool flag){
			// The rotation is absolute, 180 degrees about y when flag is true and 0 otherwise, so
			// repeated calls with the same flag do not build up.
			float angle = 0;
			
			//反転のとき
			if(flag){
				angle = 180;
			}
			
			//回転角度を作成
			Vector3 vec = Vector3.zero;
			vec.y = angle;
			Quaternion qu = Quaternion.Euler(vec);
			m_stadiumTransform.rotation = qu;
			// Clears the away goal's cloth motion so the net does not carry movement across the
			// flip.
			m_goalAway.ClearClothMotion();
		}
		
		/// <summary>
		/// ボール初期化
		/// </summary>
		public void SetBall(BallController ballController){
			// Lets the away goal's cloth collide with the ball's goal sphere collider.
			m_goalAway.SetClothCollider(ballController.GetGoalSphereCollider ());	
		}
		
		public void ApplyColorIntensity(float fxLerp){
			Camera bgCamera = UIManager.instance.bgCamera.gameObject.GetComponent<Camera>();
			// Passes fxLerp on with the match's lighting type and the background camera.
			m_lightingController.TryApplyLightingIntensity(MatchWork.instance.stdaiumLightingType, fxLerp, bgCamera);
		}
		
		/// <summary>
		/// ライティングの情報を取得
		/// </summary>
		/// <returns>The intensity curve.</returns>
		public StadiumLightingData GetStadiumLightingData()
		{
			MasterDatabase md = MasterData.GetDatabase ();
			// The lookup key is the stadium object's name, so renaming the loaded stadium changes
			// which data is found.
			StadiumLightingData data = md.GetStadiumLightingData (m_stadiumTransform.name, (int)MatchWork.instance.stdaiumLightingType);
			return data;
		}
		
		void OnDestroy()
		{
			// The UI manager or its camera may already be gone at teardown, in which case nothing
			// is restored.
			if( null == UIManager.instance || null == UIManager.instance.bgCamera)
			{
				return;
			}
			
			var bgCamera = UIManager.instance.bgCamera.cachedCamera;
			if( null != bgCamera )
			{
				bgCamera.clearFlags = m_prevBGCameraClearFlags;
				bgCamera.backgroundColor = m_prevBGCameraColor;
			}
		}
	}
}
