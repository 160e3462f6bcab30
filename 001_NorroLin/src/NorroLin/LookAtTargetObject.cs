/*
 * Each LateUpdate, and on demand through UpdateLookAtTarget, turns its object toward
 * targetTransform, unless the target is missing or isIgnoreTarget is set.
 */
using UnityEngine;

namespace NorroLin
{
	[ExecuteInEditMode]
	public class LookAtTargetObject : MonoBehaviour
	{
		public Transform targetTransform;
		public bool isIgnoreTarget;
		
		void Awake ()
		{
		}
		
		void Start ()
		{
		}	
		
		void UpdateEditor ()
		{
			if (this != null && enabled)
			{
				UpdateLookAtTarget();
			}
		}
		
		public void UpdateLookAtTarget()
		{
			if (targetTransform == null || isIgnoreTarget)
			{
				return;
			}
			
			transform.LookAt (targetTransform.position, Vector3.up);
		}
		
		// Update is called once per frame
		public void Update ()
		{
		}

		public  void LateUpdate ()
		{
			UpdateLookAtTarget();
		}
	}
}
