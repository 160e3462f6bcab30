/*
 * Each frame, keeps a projector-based blob shadow one unit above its parent, projecting straight
 * down.
 */
using UnityEngine;
using Torravan;

namespace NorroLin
{
    /// <summary>
    /// ブロブシャドウを制御するコンポーネントです
    /// </summary>
	[RequireComponent( typeof( Projector ) )]
	public class BlobShadowController : GameBehaviour
	{
        private Transform mTransform;
        private Transform mParentTransform;

        protected override void Awake ()
        {
            base.Awake();

            mTransform = GetTransform();
            mParentTransform = GetTransform().parent;
        }

		private void Update ()
        {
            Vector3 Up = Vector3.up;

            // 親ゲームオブジェクトのトランスフォームが確定してからの計算にしないとガタつくため、
            // Postionと同じタイミングで処理させる
            mTransform.position = mParentTransform.position + Up;
            // Forward points down, and the up vector follows the parent's forward, so the shadow
            // turns with the parent's heading.
            mTransform.rotation = Quaternion.LookRotation( -Up, mParentTransform.forward );
		}
	}
}
