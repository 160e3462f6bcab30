using UnityEngine;

namespace FOX3api
{
	/// <summary>
	/// Reads the colours of the master data, written as "r,g,b" or "r,g,b,a" with 0-255 parts.
	/// </summary>
	public static class MasterDataUtility
	{
		/// <summary>
		/// "r,g,b,a" to a colour; a missing alpha is opaque. Null or empty gives white.
		/// </summary>
		public static Color RGBAToColor(this string rgba)
		{
			return ToColor(rgba, true);
		}

		/// <summary>
		/// "r,g,b" to an opaque colour; any fourth part is ignored. Null or empty gives white.
		/// </summary>
		public static Color RGBToColor(this string rgb)
		{
			return ToColor(rgb, false);
		}

		private static Color ToColor(string text, bool withAlpha)
		{
			if (string.IsNullOrEmpty(text))
			{
				return Color.white;
			}

			string[] parts = text.Split(',');
			byte[] values = { 255, 255, 255, 255 };
			int count = withAlpha ? 4 : 3;
			for (int i = 0; i < count && i < parts.Length; i++)
			{
				int value;
				if (int.TryParse(parts[i].Trim(), out value))
				{
					values[i] = (byte)Mathf.Clamp(value, 0, 255);
				}
			}
			return new Color32(values[0], values[1], values[2], values[3]);
		}
	}
}
