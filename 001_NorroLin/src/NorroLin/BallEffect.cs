/*
 * Attaches a trail effect to a host GameObject and later fades it out. Create adds the component
 * and Init instantiates a prefab, loaded by name, as a hidden child. Init also replaces the
 * trail's materials with copies and records each material's starting _TintColor. Update shows the
 * child and keeps its local rotation at zero. After Finish(true), Update lowers the trail's alpha
 * over the trail's own lifetime, waits on a one-second Timer, and then removes the child and the
 * component. Finish(false) skips the fade and removes both at once.
 */
using UnityEngine;

using Torravan;

namespace NorroLin
{
    public class BallEffect : MonoBehaviour
    {
        // 処理経過
        private enum Step
        {
            Init,
            Update,
            End,
        }

        /// <summary>
        /// Holds the default Init until Init sets Update. The switch in Update has no Init case, so
        /// nothing advances before Init has run.
        /// </summary>
        private Step step;               // 処理経過

        private GameObject ballEffect;                  // 軌跡ボール
        private TrailRenderer trailRenderer;            // 軌跡

        // 終了
        private bool isFinish;

        // マテリアル
        private float alphaRate;                        // アルファレート
        /// <summary>
        /// Indexed in parallel with trailRenderer.materials. The fade scales each stored colour's
        /// alpha, so every frame starts from the starting value rather than the value written on
        /// the frame before.
        /// </summary>
        private Color[] orgMaterialColor;               // 元のマテリアルカラー
        private Material[] cloneMaterial;               // クローンしたマテリアル

        // 軌跡の消滅
        private float trailVanishTime;

        // ボールが消えるまでの時間
        private Timer timer;                            // タイマー
		#region 生成系関数

        /// <summary>
        /// Init runs straight after AddComponent, so every field is set before Unity calls Update
        /// on the new component for the first time.
        /// </summary>
        public static BallEffect Create(GameObject go, string prfName)
        {
            var ballEffect = go.AddComponent<BallEffect>();
            ballEffect.Init(prfName);
            return ballEffect;
        }
        
        void Init(string prfName)
        {
            // 古いのを消しておく
            GameObjectHelper.Destroy(ballEffect);
            
            var prefab = BundleResource.Load<GameObject>(prfName);
					
			// プレハブをインスタンスして取得（テンプレートにあるもののクローンが作られるイメージ）
			var gameObject = GameObjectHelper.Instantiate( prefab ) as GameObject;
			GameObjectHelper.ChangeLayer(gameObject, 16);
			
			// プレハブを子として次の行で登録し、レイアウトした時にとりあえず基準点（0,0,0）へ移動させる。
			// 移動はできたのだが、回転までさせようとすると Quaternion.identity という回転ゼロの特別な値しか
			// 使えなかった。つまり、PP上で見た目で配置したように見えないのでこの方法を採用した。
			gameObject.transform.SetParent( base.gameObject.transform );
			gameObject.transform.localPosition = Vector3.zero;
			gameObject.transform.localRotation = Quaternion.identity;

			// 軌跡ボール
		    trailRenderer = gameObject.GetComponentInChildren<TrailRenderer>();
            ballEffect = gameObject;
			// The child stays inactive until the next Update, which resets its rotation before
			// calling SetActive(true).
			ballEffect.SetActive( false );

            // 元々のマテリアルカラーを取得
            orgMaterialColor = new Color[trailRenderer.materials.Length];
            // クローン先のマテリアルを設定
            cloneMaterial = new Material[trailRenderer.materials.Length];
            // マテリアルをクローンして、元のマテリアルの色を保存しとく
            for (int i = 0; i < trailRenderer.sharedMaterials.Length; ++i)
            {
                // Each material is copied, and its _TintColor is read before the slot is replaced,
                // so the saved colour is the starting one.
                cloneMaterial[i] = new Material(trailRenderer.materials[i]);
                var tmpColor = trailRenderer.materials[i].GetColor("_TintColor");
                trailRenderer.materials[i]      = cloneMaterial[i];
                orgMaterialColor[i]             = tmpColor;
            }

            // 軌跡の透過割合
            alphaRate = 1.0f;

            // 軌跡
            trailVanishTime = trailRenderer.time;

            // Only from this point does Update take the fade-out path, and only once Finish(true)
            // has set isFinish.
            step = Step.Update;
        }

		#endregion
		
		#region 更新系関数

		// 更新
		void Update()
		{
            // Once the child has been destroyed, this Unity object test is false, so a pending
            // frame does not touch it.
            if (ballEffect)
            {
                // Spin変化させない
                ballEffect.transform.localRotation = Quaternion.identity;

                // 非表示にしていたものを表示させる
                ballEffect.SetActive( true );
            }
			
			switch( step )
			{
                // 更新
				case Step.Update:
				{
                    // 終了
                    if (isFinish)
                    {
                        // マテリアル
                        {
                            // レートをアニメーション
                            alphaRate -= Time.deltaTime / trailVanishTime * SingletonMono<JuegoSceneManager>.instance.speedPlayback;
                            // 0以下
                            if (alphaRate <= 0)
                            {
                                // alphaRate drops by deltaTime / trailVanishTime × playback speed
                                // each frame. With a trail time of 0.5 s at speed 1, it reaches 0
                                // after 0.5 s; at speed 2, after 0.25 s. The clamp makes the last
                                // write exactly zero alpha.
                                alphaRate = 0;
                            }

                            // マテリアルの数だけ繰り返し、カラー変更
                            for (var i = 0; i < trailRenderer.materials.Length; ++i)
                            {
                                // コピーしたカラーを変更
                                var materialColor = orgMaterialColor[i];
                                // Only alpha changes, and RGB is kept. For example, a starting
                                // alpha of 0.8 at a rate of 0.25 gives 0.2.
                                materialColor.a = orgMaterialColor[i].a * alphaRate;
                                trailRenderer.materials[i].SetColor("_TintColor", materialColor);
                            }
						}

                        // 透過したら終わり
                        if (alphaRate <= 0)
                        {
                            // １秒後に消す
                            timer = Timer.Create(base.gameObject, 1.0f, true);
                            // The Timer is created once, at the same moment step leaves Update, so
                            // the creation line cannot run a second time.
                            step = Step.End;
                        }
                    }
				}
				break;
				
                // 終了
				case Step.End:
                    {
                        // タイマーが無くなってたら終わり
                        if (timer == null)
                        {
                            // End polls every frame and removes things only after the timer
                            // reference reads as null.
                            DestroyThisObject();
                        }
                    }
				break;
			}
		}
        
        /// <summary>
        /// Destroys the instantiated child and this component only; the host GameObject is left in
        /// place.
        /// </summary>
        private void DestroyThisObject()
        {
            // ボール
            GameObjectHelper.Destroy(ballEffect);

            // このコンポーネントを削除
            Destroy(this);
        }

		#endregion
		#region 終了処理関数 
        
        /// <summary>
        /// 終了する
        /// </summary>
		public void Finish(bool waitTrailRenderer = true)
        {
            // With true, the particles stop emitting and Update fades the trail. With false, the
            // effect goes at once with no fade.
            if (waitTrailRenderer)
            {
                // エミッションを止める
                foreach (var component in GetComponentsInChildren<ParticleSystem>())
                {
                    // Searches the host object and all its descendants, not only the instantiated
                    // child.
                    component.enableEmission = false;
                }

                isFinish = true;
            }
            else
            {
                DestroyThisObject();
            }
		}

		#endregion
    }
}
