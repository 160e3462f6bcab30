/*
 * Spawns a prefab effect under the current scene's root object and lets it follow a player's
 * Transform each frame, optionally held at height 0. The effect removes its own GameObject once a
 * Timer, set to the longest particle system duration, is gone. SetPause stops and restarts that
 * Timer.
 */
using UnityEngine;

using Torravan;

namespace NorroLin
{
    public class ChallengeAutoDestroyEffect : PlayerEffectBase
    {
        // 処理経過
        private enum Step
        {
            Init,
            End,
        }

        private Step    step;               // 処理経過
        private Transform playerTrans;          // プレイヤー
        private float duration;                 // システム側の存在時間
        private Timer timer;                // タイマー
        private bool isGround;              // 地面についているか

        public static ChallengeAutoDestroyEffect Create(string prfName, Transform playerTrans, bool isGround)
        {
            var scene = SingletonMono<SceneManager>.instance.GetNowSceneGameObject();
            var prefab = BundleResource.Load<GameObject>(prfName);

            // プレハブをインスタンスして取得（テンプレートにあるもののクローンが作られるイメージ）
            var gameObject = GameObjectHelper.Instantiate(prefab) as GameObject;

            GameObjectHelper.ChangeLayer(gameObject, 16);

            // The effect is parented to the scene object and not to the player; Update copies the
            // player's position instead.
            gameObject.transform.SetParent(scene.transform);

            var effect = gameObject.AddComponent<ChallengeAutoDestroyEffect>();
            effect.Init(playerTrans, isGround);

            return effect;
        }
        
        void Init(Transform playerTrans, bool isGround)
        {
            this.playerTrans = playerTrans;
            this.isGround = isGround;

            foreach (var system in gameObject.GetComponentsInChildren<ParticleSystem>())
            {
                // duration starts at 0 and keeps the largest value. Systems of 1.2 s and 2.0 s
                // give 2.0 s; with no particle systems the Timer gets 0.
                this.duration = Mathf.Max(this.duration, system.duration);
            }
            timer = Timer.Create(gameObject, this.duration, true);

            // Calling Update directly places the effect at the player before the particles start,
            // so the first frame is not drawn at the prefab's own position.
            Update();

            EffectHelper.StartParticle(this.gameObject);
        }
        
        void Update()
        {
            // プレイヤー移動
            if ( this.playerTrans )
            {
                var pos = this.playerTrans.position;
                if (this.isGround)
                {
                    pos.y = 0;
                }
                this.gameObject.transform.position = pos;
            }

            // 削除判定
            if ( timer == null )
            {
                // Destroys the whole spawned GameObject, not only this component.
                Destroy(gameObject);
            }
        }

        public void SetPause(bool flag)
        {
            if (timer != null)
            {
                // While the Timer is disabled it does not advance, so the effect's lifetime is
                // extended by the length of the pause.
                timer.enabled = !flag;
            }
        }
    }
}
