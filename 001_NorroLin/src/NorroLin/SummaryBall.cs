/*
 * Rolls the summary ball model to match its movement and reports when the move is complete.
 * OnUpdate passes a displacement vector to RotateBall, which turns it into a rotation for the
 * current frame. Both completion handlers set the ball-move-finished flag on TurnSummary.
 */
using UnityEngine;

using FOX3api;

using Torravan;
using NorroLin.MatchSummary;

namespace NorroLin
{
    public class SummaryBall : SummaryObject
    {
        /// <summary>
        /// The ball model, fetched lazily from SummaryBallManager on the first rotation.
        /// </summary>
        Transform ball;
    
        public static SummaryBall Create(GameObject go)
        {
            SummaryBall component = go.AddComponent<SummaryBall>();
            component.Init();
            return component;
        }
    
        void Init()
        {
            base.Init();
        }
    
        void OnComplete(object param)
        {
            SingletonMono<TurnSummary>.instance.SetBallMoveFinish(true);
        }
    
        // ボールの回転
        void RotateBall(Vector3 dir)
        {
            // 回転対象のボール
            if (ball == null)
            {
                if (SingletonMono<SummaryBallManager>.instance != null)
                {
                    ball = SingletonMono<SummaryBallManager>.instance.ActualModel;
                }
                if (ball == null)
                {
                    // With no model, rotation is skipped for this call and the lookup is tried
                    // again on the next one.
                    return;
                }
            }
    
            // 半径
            var ballTransform = ball;
            // Rolling without slipping: angle = distance / radius. At scale 1 the radius is 0.44,
            // so a 0.44 move is 1 rad, about 57.3°. Over a turnTime of 2 at playback 1 that is
            // 28.6° per second, multiplied by deltaTime each frame.
            var radius = 0.11f * ballTransform.lossyScale.x * 4;
    
            // 移動距離
            var distance = dir.magnitude;
    
            // 移動する長さより回転角の結果
            var angle = (distance / radius) * Mathf.Rad2Deg;
    
            // ターン数での回転角の結果
            var speed = angle / SingletonMono<TurnSummary>.instance.turnTime * SingletonMono<JuegoSceneManager>.instance.speedPlayback;
    
            // 回す向きを水平方向に変える
            var velocity = dir.normalized;
            var axis = new Vector3(velocity.z, 0.0f, -velocity.x);   // 移動方向と回す軸の角度は90度（XZ平面上）
    
            // ボールを回す
            var localRot = Quaternion.AngleAxis(speed * Time.deltaTime, axis);
            // Multiplying on the left applies the rotation in world space, whatever the ball's
            // current orientation.
            ballTransform.rotation = localRot * ballTransform.rotation;
        }
    
        void OnUpdate(object param)
        {
            RotateBall( (Vector3)param );
        }
    
        void OnCompleteMatchup(object param)
        {
            SingletonMono<TurnSummary>.instance.SetBallMoveFinish(true);// アニメーション終了通知
        }
    }
}
