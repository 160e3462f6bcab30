/*
 * Copies colliders from a template player hierarchy onto another player with the same bone layout.
 * Init walks the template's Reference subtree and records each collider under its slash-joined
 * path from that root; CopyCollider(GameObject) walks the same subtree on the target and adds a
 * matching collider wherever a node at a recorded path has none. Init must run first, as the copy
 * only looks up recorded paths.
 */
using UnityEngine;
using System.Collections.Generic;
using Path=System.IO.Path;

namespace NorroLin
{
	public class PlayerCollision
	{
		
		/// <summary>
		/// Keys are paths such as "Reference/Hips/Spine", starting with the root's own name.
		/// </summary>
		private Dictionary<string,Collider> colliderPath = new Dictionary<string,Collider>();
		
		public PlayerCollision(){}
		
		/// <summary>
		/// コリジョン取得
		/// </summary>
		/// <param name="playerCollision">Player collision.</param>
		public void Init(GameObject playerCollision)
		{
			// Fresh dictionary so a second Init keeps nothing from an earlier template.
			colliderPath = new Dictionary<string, Collider>();
			// コライダーを持っているトランスフォームを収集
			var trans = playerCollision.transform.FindChild("LODModels/References/Mid/Reference");
			SearchCollider( trans, string.Empty );
		}
		
		/// <summary>
		/// 階層的にコライダーを探索
		/// </summary>
		/// <param name="trans">Trans.</param>
		/// <param name="path">Path.</param>
		private void SearchCollider(Transform trans, string path)
		{
			Collider collider1 = trans.gameObject.GetComponent<Collider> ();
			if (collider1) {
				// Siblings sharing a name produce the same key, and the later one overwrites the
				// earlier.
				colliderPath[ path + trans.name ] = collider1;
			}
			for (int i = 0; i < trans.childCount; i ++)
			{
				var child = trans.GetChild(i);
				SearchCollider( child, path + trans.name + "/" );
			}
		}
		
		/// <summary>
		/// 階層的にコライダーをコピー
		/// </summary>
		/// <param name="trans">Trans.</param>
		/// <param name="path">Path.</param>
		private void CopyCollider(Transform trans, string path)
		{
			Collider collider1 = trans.gameObject.GetComponent<Collider> ();
			// Nodes that already have a collider are skipped, so running the copy twice adds
			// nothing new.
			if (collider1 == null) {
				var key = path + trans.name;
				if( colliderPath.ContainsKey( key ) )
				{
					// コライダー追加
					CopyColliderComponent( trans.gameObject, colliderPath[key] );
				}
			}
			for (int i = 0; i < trans.childCount; i ++)
			{
				var child = trans.GetChild(i);
				// The path grows exactly as in SearchCollider, so keys line up between template
				// and target.
				CopyCollider( child, path + trans.name + "/" );
			}
		}
		
		/// <summary>
		/// コライダー生成
		/// </summary>
		/// <param name="go">Go.</param>
		/// <param name="collider">Collider.</param>
		private void CopyColliderComponent(GameObject go, Collider collider)
		{
			// コピー元がCapsuleCollider
			if( collider.GetType() == typeof(UnityEngine.CapsuleCollider) )
			{
				// GetType equality matches only exact types; any other collider type falls through
				// all three checks and nothing is added.
				CapsuleCollider capsuleCollider = (CapsuleCollider)collider;
				CapsuleCollider copyCollider = go.AddComponent<CapsuleCollider>();
				copyCollider.isTrigger = capsuleCollider.isTrigger;
				copyCollider.material = capsuleCollider.material;
				copyCollider.center = capsuleCollider.center;
				copyCollider.radius = capsuleCollider.radius;
				copyCollider.height = capsuleCollider.height;
				copyCollider.direction = capsuleCollider.direction;
			}

			// コピー元がSphereCollider
			if( collider.GetType() == typeof(UnityEngine.SphereCollider) )
			{
				SphereCollider sphereCollider = (SphereCollider)collider;
				SphereCollider copyCollider = go.AddComponent<SphereCollider>();
				copyCollider.isTrigger = sphereCollider.isTrigger;
				copyCollider.material = sphereCollider.material;
				copyCollider.center = sphereCollider.center;
				copyCollider.radius = sphereCollider.radius;
			}

			// コピー元がBoxCollider
			if( collider.GetType() == typeof(UnityEngine.BoxCollider) )
			{
				BoxCollider boxCollider = (BoxCollider)collider;
				BoxCollider copyCollider = go.AddComponent<BoxCollider>();
				copyCollider.isTrigger = boxCollider.isTrigger;
				copyCollider.material = boxCollider.material;
				copyCollider.center = boxCollider.center;
				copyCollider.size = boxCollider.size;
			}
		}

		/// <summary>
		/// プレイヤーにコライダーをコピーする
		/// </summary>
		/// <param name="player">A Player Data</param>
		public void CopyCollider(GameObject player)
		{
			// プレイヤーのコライダーを持っているトランスフォームを収集
			var trans = player.transform.FindChild("LODModels/References/Mid/Reference");
			
			// コライダーを付ける
			CopyCollider( trans, string.Empty );
		}
	}
}
