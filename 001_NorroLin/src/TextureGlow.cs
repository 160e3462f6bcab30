using UnityEngine;

/// <summary>
/// Texture glow.
/// </summary>
public class TextureGlow : MonoBehaviour
{		
	/// <summary>
	/// The original texture.
	/// </summary>
	public Texture originalTexture;
	/// <summary>
	/// Starts at -1, which GetAlpha can never return for alphas in 0..1, so the first Update always
	/// sees a change and rebuilds the glow.
	/// </summary>
	private float preAlpha = -1;
	/// <summary>
	/// Each rebuild destroys the previous render textures and allocates new ones into these
	/// references.
	/// </summary>
	private RenderTexture iconGlowVertical;
	private RenderTexture iconGlowHorizontal;
	private UIPanel uiPanel;
	private UITexture uiTexture;
	
	/// <summary>
	/// The blit material.
	/// </summary>
	private Material blitMaterial;

	/// <summary>
	/// Indefies if the effect must by updated via Update method
	/// </summary>
	public bool autoEffectUpdate = false;

	/// <summary>
	/// Alpha of the glow
	/// </summary>
	[Range(0, 5)]
	public float glowAlpha = 1;
	
	/// <summary>
	/// glow area
	/// </summary>
	[Range(0, 5)]
	public float blurSpread = 2.4f;
		
	/// <summary>
	/// Color of the glow
	/// </summary>
	public Color glowColor = new Color(1, 1, 1, 1);
	
	/// <summary>
	/// Awake this instance.
	/// </summary>
	private void Awake()
	{
	}
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Start()
	{
		// The glow is built once on start only if originalTexture is already assigned; otherwise
		// nothing is rendered until ForceUpdateTexture or an alpha change.
		ExecuteEffect();
	}

	/// <summary>
	/// Ensures a MeshRenderer exists and copies the UITexture material onto it; originalTexture is
	/// taken from the UITexture so the blur source matches what is displayed.
	/// </summary>
	private void RefreshTexture()
	{
		MeshRenderer newRenderer = gameObject.GetComponent<MeshRenderer>();
		if( newRenderer == null )
		{
			newRenderer = gameObject.AddComponent<MeshRenderer>();
		}

		GetUITexture();
		if ( uiTexture != null && uiTexture.material != null )
		{
			originalTexture = uiTexture.mainTexture;
			newRenderer.materials = new Material[]{ uiTexture.material };
		}
		else
		{
			Torravan.DebugUtils.LogWarning( "Set material inside UI TExture component!" );
		}
	}

	/// <summary>
	/// Executes the effect.
	/// </summary>
	private void ExecuteEffect()
	{
		if (originalTexture == null)
			return;
		
		// The blur runs at half resolution, e.g. a 256x128 source gives 128x64 targets; integer
		// division truncates odd sizes, and a 1-pixel side yields zero.
		int rtW = originalTexture.width / 2;
		int rtH = originalTexture.height / 2;
		
		if (blitMaterial == null)
		{
			// The material is created once and reused; if the shader cannot be found, the Material
			// constructor gets a null shader.
			blitMaterial = new Material(Shader.Find("Hidden/SeperableBlur"));
		}
		
		
		if (iconGlowVertical != null) Destroy(iconGlowVertical);
		if (iconGlowHorizontal != null) Destroy(iconGlowHorizontal);
		iconGlowVertical = new RenderTexture(rtW, rtH, 0);
		iconGlowVertical.format = GetSupportedRenderFormat();
		iconGlowVertical.wrapMode = TextureWrapMode.Clamp;
		
		iconGlowHorizontal = new RenderTexture(rtW, rtH, 0);
		iconGlowHorizontal.format = GetSupportedRenderFormat();
		iconGlowHorizontal.wrapMode = TextureWrapMode.Clamp;
		
		blitMaterial.SetFloat("_SizeX", rtW);
		blitMaterial.SetFloat("_SizeY", rtH);
		
		blitMaterial.SetFloat("_BlurSpread", blurSpread);
		
		// The first pass samples only the alpha channel along Y, writing the result into red; the
		// second pass reads red and blurs along X, so the pass order and channel weights must stay
		// paired.
		blitMaterial.SetVector("_ChannelWeight", new Vector4(0, 0, 0, 1));
		blitMaterial.SetVector("_BlurDir", new Vector4(0, 1.0f, 0, 0));
		Graphics.Blit(originalTexture, iconGlowVertical, blitMaterial, 0);
		
		blitMaterial.SetVector("_ChannelWeight", new Vector4(1, 0, 0, 0));
		blitMaterial.SetVector("_BlurDir", new Vector4(1, 0, 0, 0));
		Graphics.Blit(iconGlowVertical, iconGlowHorizontal, blitMaterial, 0);
		
		GetUITexture();
		if (uiTexture != null)
		{
			Material mat = uiTexture.material;
			mat.SetTexture("_GlowTex", iconGlowHorizontal);
			
			// Stored so Update can detect a later change in panel or texture alpha and rebuild.
			preAlpha = GetAlpha();
			mat.SetFloat("_ImageAlpha", preAlpha);
		}
	}
	
	/// <summary>
	/// Gets the supported render format.
	/// </summary>
	/// <returns>The supported render format.</returns>
	private RenderTextureFormat GetSupportedRenderFormat()
	{
		// Prefers an HDR target, then half-float, then 8-bit ARGB32 as the fallback every device
		// accepts.
		if (SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.DefaultHDR))
		{
			return RenderTextureFormat.DefaultHDR;
		}
		
		if (SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.ARGBHalf))
		{
			return RenderTextureFormat.ARGBHalf;
		}

		
		return RenderTextureFormat.ARGB32;
	}
	
	/// <summary>
	/// Gets the U Itexture.
	/// </summary>
	/// <returns>The U Itexture.</returns>
	private UITexture GetUITexture()
	{
		if (uiTexture == null)
		{
			uiTexture = gameObject.GetComponent<UITexture>();
		}
		
		return uiTexture;
	}
	
	/// <summary>
	/// Gets the alpha.
	/// </summary>
	/// <returns>The alpha.</returns>
	private float GetAlpha()
	{
		float alpha = 1;
		if (uiPanel == null)
		{
			// The parent panel is looked up once and cached; a null result leaves panel alpha at
			// 1.
			uiPanel = NGUITools.FindInParents<UIPanel>(gameObject);
		}
		
		
		if (uiPanel != null)
		{
			alpha = uiPanel.alpha;
		}
		
		GetUITexture();
		
		if (uiTexture != null)
		{
			// Effective alpha is panel alpha times texture alpha, e.g. 0.5 * 0.8 = 0.4.
			alpha = uiTexture.alpha * alpha;
		}
		
		return alpha;
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	private void Update()
	{
		float curAlpha = GetAlpha();

		// Any alpha change, such as a fade, forces a full rebuild of the blur that frame.
		if( Mathf.Approximately(curAlpha, preAlpha) == false )
		{
			autoEffectUpdate = true;
		}

		if( autoEffectUpdate )
		{
			ForceUpdateTexture();
			autoEffectUpdate = false;
		}
	}

	/// <summary>
	/// forceTextureUpdate
	/// </summary>
	public void ForceUpdateTexture()
	{
		GetUITexture();
		
		if (uiTexture == null)
			return;
		
		Material mat = uiTexture.material;
		// Image and glow are zeroed with a white glow colour while the blur is regenerated, then
		// the real glow values are restored.
		mat.SetFloat ("_ImageAlpha", 0);
		mat.SetFloat ("_GlowAlpha", 0);
		mat.SetColor ("_GlowColor", new Color(1, 1, 1, 1) );
		mat.SetFloat ("_BlurSpread", blurSpread);
		
		ExecuteEffect ();
		
		mat.SetFloat ("_GlowAlpha", glowAlpha);
		mat.SetColor ("_GlowColor", glowColor );
		mat.SetFloat ("_BlurSpread", blurSpread);
		
		// Toggling enabled after SetDirty makes NGUI rebuild the widget so the new material values
		// appear immediately.
		uiTexture.SetDirty();
		uiTexture.enabled = false;
		uiTexture.enabled = true;
	}
}
