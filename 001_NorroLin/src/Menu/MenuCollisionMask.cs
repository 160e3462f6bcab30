/*
 * Manages a singleton mask object parented under the UI camera. Create adds the component and
 * instantiates the prefab in the inactive state. On, Off and IsOn then toggle or read its active
 * flag.
 */
using UnityEngine;
using Torravan;

namespace Menu {
	public class MenuCollisionMask : SingletonMono<MenuCollisionMask> {

		GameObject collisionObj;
	
		public void On() {
			DebugUtils.Log("ON:MenuCollisionMask");
			collisionObj.SetActive(true);
		}
	
		public void Off() {
			DebugUtils.Log("OFF:MenuCollisionMask");
			collisionObj.SetActive(false);
		}

		public bool IsOn() {
			return collisionObj.activeSelf;
		}
	
		public static MenuCollisionMask Create( GameObject go ) {
			MenuCollisionMask comp = go.AddComponent<MenuCollisionMask>();
			comp.Init();
			return comp;
		}
			
		/// <summary>
		/// On, Off and IsOn all dereference collisionObj, which is set only here, so the component
		/// must be made through Create.
		/// </summary>
		private void Init() {
			GameObject parent =  SingletonMono<Torravan.UIManager>.instance.uiCamera.gameObject; 
			GameObject com = BundleResource.Load<GameObject>(
				"Prefabs/SceneUI/SceneHome/MenuCollisionMask.prefab");
			collisionObj = NGUITools.AddChild( parent, com );
			collisionObj.SetActive(false);
		}
	
		// Use this for initialization
		void Start () {
		}
		
		// Update is called once per frame
		void Update () {
			
		}
	}
}
