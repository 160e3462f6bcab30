/*
 * Each frame, while isDof is set and a camera manager exists, overwrites the depth-of-field focal
 * distances and blur size with this component's values.
 */
using UnityEngine;
using Torravan;

namespace NorroLin
{
	public class DofAnim : MonoBehaviour
	{
		public bool isDof;
		public float nearOffset = 3.65f;
		public float farOffset  = 20;
		public float dofBlurSize = 1.25f;
		
		private void Start () 
		{
		}
		
		private void Update ()
		{
			if(SingletonMono<JuegoCameraManager>.instance == null || !isDof){ return; }
			
			// Each parameter set is read, changed only in these fields, and written back, so its
			// other settings keep their values.
			NearFarCOCPostEffectParams param = SingletonMono<JuegoCameraManager>.instance.GetCOCParams();
			param.NearFocalDist = nearOffset;
			param.FarFocalDist  = farOffset;
			SingletonMono<JuegoCameraManager>.instance.SetCOCParams( param );

			DOFPostEffectParams param2 = SingletonMono<JuegoCameraManager>.instance.GetDOFParams();
			param2.DOFBlurNormalizedSize = dofBlurSize;
			SingletonMono<JuegoCameraManager>.instance.SetDOFParams( param2 );
		}
	}
}
