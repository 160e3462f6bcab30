using UnityEngine;
using Torravan;

namespace RendaLor
{
	/// <summary>
	/// Icon of the league that a division belongs to, drawn as a texture under the parent.
	/// </summary>
	public class WidgetLeagueDivisionIcon : MonoBehaviour
	{
		public struct Options
		{
			public int divisionId;
			public Vector3 position;
			public int depth;
			public int width;
			public int height;
		}

		private UITexture texture;

		public static WidgetLeagueDivisionIcon Create(GameObject parent, Options options)
		{
			GameObject go = NGUITools.AddChild(parent);
			go.name = "WidgetLeagueDivisionIcon";
			WidgetLeagueDivisionIcon icon = go.AddComponent<WidgetLeagueDivisionIcon>();
			icon.Init(options);
			return icon;
		}

		private void Init(Options options)
		{
			texture = gameObject.AddComponent<UITexture>();
			transform.localPosition = options.position;
			texture.depth = options.depth;
			// A zero size keeps the texture's own size.
			if (options.width > 0 && options.height > 0)
			{
				texture.width = options.width;
				texture.height = options.height;
			}
			int leagueId = SingletonMono<HomeProxy>.instance.SearchLeagueIdFromAllDivisions(options.divisionId);
			if (leagueId > 0)
			{
				texture.mainTexture = WidgetGradeIcon.LoadLeagueDivisionIconTexture(leagueId);
			}
			else
			{
				texture.enabled = false;
			}
		}
	}
}
