using System;
using UnityEngine;

namespace Torravan
{
	/// <summary>
	/// Quality level and render texture helpers.
	/// </summary>
	public static class GraphicsUtility
	{
		/// <summary>
		/// Switches to the quality level of that name; false, with the level unchanged, when there
		/// is no such level.
		/// </summary>
		public static bool TrySetQualityLevel(string name)
		{
			int index = Array.IndexOf(QualitySettings.names, name);
			if (index < 0)
			{
				DebugUtils.LogWarning("Quality level not found: " + name);
				return false;
			}
			QualitySettings.SetQualityLevel(index);
			return true;
		}

		/// <summary>
		/// A square render texture of the given settings, already created.
		/// </summary>
		public static RenderTexture CreateRenderTexture(int size, int depth, RenderTextureFormat format, int antiAliasing, bool generateMips, TextureWrapMode wrapMode, FilterMode filterMode, int anisoLevel)
		{
			var texture = new RenderTexture(size, size, depth, format);
			texture.antiAliasing = antiAliasing;
			texture.generateMips = generateMips;
			texture.wrapMode = wrapMode;
			texture.filterMode = filterMode;
			texture.anisoLevel = anisoLevel;
			texture.Create();
			return texture;
		}
	}
}
