/*
 * Changes rendering settings at runtime from a debug panel. An ignore-DOF toggle is exposed
 * through isIgnoreDOF. Texture buttons write masterTextureLimit values 0 to 3. Shadow buttons
 * switch to a quality level offset from the one active at Init. Frame-rate buttons set
 * Application.targetFrameRate. Each change refreshes its label through the matching Update helper.
 */
using UnityEngine;

using Torravan;

namespace NorroLin
{
	/// <summary>
	/// Debug quality menu.
	/// </summary>
	public class DebugQualityMenu : SingletonMono<DebugQualityMenu>
	{
		public bool isIgnoreDOF;

		UIScrollView scrollView;

		UILabel labelTextureReso;

		UILabel labelShadowReso;

		UILabel labelFrameRate;

		int textureReso;

		/// <summary>
		/// Captured once in Init. Shadow choices are applied as offsets from this level, not from
		/// the current one.
		/// </summary>
		int qualityIndex;

		/// <summary>
		/// Create the specified go.
		/// </summary>
		/// <param name="go">Go.</param>
		public static DebugQualityMenu Create(GameObject go)
		{
			DebugQualityMenu instance = go.AddComponent<DebugQualityMenu>();
			instance.Init();
			return instance;
		}

		/// <summary>
		/// Init this instance.
		/// </summary>
		void Init()
		{
			isIgnoreDOF = false;
			qualityIndex = QualitySettings.GetQualityLevel();
			// 0... Full, 1.. Half : 3... Eighth
			textureReso = QualitySettings.masterTextureLimit;

			GameObject toggleDOF = transform.FindChild("IgnoreDOF").gameObject;
			SimpleToggleButtonBase.Create(toggleDOF,OnIgnoreDOF, isIgnoreDOF);

			GameObject labTextureRoso = transform.FindChild("TextureReso/Label").gameObject;
			labelTextureReso = labTextureRoso.GetComponent<UILabel>();
			UpdateTextureReso(textureReso);

			GameObject textureResoFull = transform.FindChild("TextureReso/ButtonFull").gameObject;
			SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(textureResoFull, OnClickTextureReso, 0);

			GameObject textureResoHalf = transform.FindChild("TextureReso/ButtonHalf").gameObject;
			SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(textureResoHalf, OnClickTextureReso, 1);

			GameObject textureResoquarter = transform.FindChild("TextureReso/ButtonQuarter").gameObject;
			SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(textureResoquarter, OnClickTextureReso, 2);

			GameObject textureResoEighth = transform.FindChild("TextureReso/ButtonEighth").gameObject;
			SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(textureResoEighth, OnClickTextureReso, 3);

			GameObject labShadowRoso = transform.FindChild("ShadowReso/Label").gameObject;
			labelShadowReso = labShadowRoso.GetComponent<UILabel>();
			// The shadow label starts at "High" and the frame-rate label at 60fps, whatever the
			// actual settings are.
			UpdateShadowReso(0);

			GameObject shadowResoH = transform.FindChild("ShadowReso/ButtonHigh").gameObject;
			SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(shadowResoH, OnClickShadowReso, 0);

			GameObject shadowResoM = transform.FindChild("ShadowReso/ButtonMiddle").gameObject;
			SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(shadowResoM, OnClickShadowReso, 1);

			GameObject shadowResoL = transform.FindChild("ShadowReso/ButtonLow").gameObject;
			SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(shadowResoL, OnClickShadowReso, 2);

			GameObject labFrameRate = transform.FindChild("FrameRate/Label").gameObject;
			labelFrameRate = labFrameRate.GetComponent<UILabel>();
			UpdateFrameRate(60);

			// Each value needs a child named like "FrameRate/Button60". A missing child makes the
			// .gameObject access throw.
			int[] frameRateArray = {60,50,40,30};

			foreach(int value in frameRateArray){
				GameObject frameRateButton = transform.FindChild("FrameRate/Button" + value).gameObject;
				SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(frameRateButton, OnClickFrameRate, value);
			}
		}

		void UpdateFrameRate(int frameRate)
		{
			labelFrameRate.text = "Frame Rate ("+ frameRate +"fps)";
		}

		void UpdateTextureReso(int textrueReso)
		{
			string resoStr = string.Empty;
			// A value outside 0 to 3 leaves resoStr empty, giving "Texture Reso ()".
			switch(textrueReso)
			{
				case 0:
					resoStr = "1";
					break;
				case 1:
					resoStr = "1/2";
					break;
				case 2:
					resoStr = "1/4";
					break;
				case 3:
					resoStr = "1/8";
					break;
			}

			labelTextureReso.text = "Texture Reso ("+ resoStr +")";
		}
		
		void UpdateShadowReso(int shadowReso)
		{
			string resoStr = string.Empty;
			switch(shadowReso)
			{
				case 0:
					resoStr = "High";
					break;
				case 1:
					resoStr = "Mid";
					break;
				case 2:
					resoStr = "Low";
					break;
			}
			
			labelShadowReso.text = "Shadow Reso ("+ resoStr +")";
		}

		void Update () {
	
		}

		public void OnIgnoreDOF(bool flag)
		{
			isIgnoreDOF = flag;

			// Only disabling is acted on; unticking the toggle does not turn post effects back on.
			if(flag){
				SingletonMono<JuegoCameraManager>.instance.SetPostEffectEnable(false);	
			}
		}

		void OnClickTextureReso(object param)
		{
			int flag = (int)param;

			textureReso = flag;
			QualitySettings.masterTextureLimit = textureReso;
			UpdateTextureReso(textureReso);
		}

		void OnClickShadowReso(object param)
		{
			int flag = (int)param;
			// With qualityIndex 2, High (0) selects level 3 and Low (2) selects level 5. Switching
			// quality levels also changes the texture limit, so the chosen textureReso is written
			// again afterwards.
			QualitySettings.SetQualityLevel(qualityIndex + 1 + flag);
			QualitySettings.masterTextureLimit = textureReso;

			UpdateShadowReso(flag);
		}

		void OnClickFrameRate(object param)
		{
			int frameRate = (int)param;

			Application.targetFrameRate = frameRate;
			UpdateFrameRate(frameRate);
		}
	}

}
