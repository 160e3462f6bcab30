/*
 * Places a special-challenge icon from a bundled prefab under a parent. The icon is sized from the
 * options, its sprite is picked from the challenge info looked up by id, and it takes the parent
 * widget's depth. Init caches the UISprite that every setter uses, so it must run before any of
 * them.
 */
using UnityEngine;
using Torravan;

public class WidgetChallengeSpecialIcon : MonoBehaviour
{
	public struct Options
	{
		public int id;

		public int width;

		public int height;
	}

	[SerializeField]
	private GameObject iconObj;

	[SerializeField]
	private int specialId;

	private UISprite iconSprite;

	private Options options;

	private ChallengeProxy.ChallengeSpecialInfo challengeSpecialInfo;

	public static WidgetChallengeSpecialIcon Create(GameObject parent, Options options)
	{
		GameObject original = BundleResource.Load<GameObject>("Prefabs/SceneUI/Common/WidgetChallengeSpecialIcon.prefab");
		GameObject obj = NGUITools.AddChild(parent, original);
		WidgetChallengeSpecialIcon component = obj.GetComponent<WidgetChallengeSpecialIcon>();
		component.Init(options);
		UIWidget component2 = parent.GetComponent<UIWidget>();
		if (component2 != null)
		{
			// Runs after Init, so the parent's depth overrides the prefab's depth; without a
			// UIWidget on the parent, the prefab depth stays.
			component.SetDepth(component2.depth);
		}
		return component;
	}

	public void Init(Options options)
	{
		iconSprite = iconObj.GetComponent<UISprite>();
		this.options = options;
		SetDimension(this.options.width, this.options.height);
		SetSprcialId(this.options.id);
	}

	public void SetDimension(int width, int height)
	{
		// Both must be nonzero: width 64 with height 0 leaves both sides unchanged.
		if (width != 0 && height != 0)
		{
			iconSprite.width = width;
			iconSprite.height = height;
		}
	}

	public void SetDepth(int depth)
	{
		iconSprite.depth = depth;
	}

	public void SetSprcialId(int id)
	{
		challengeSpecialInfo = SingletonMono<ChallengeProxy>.instance.GetChallengeSpecialInfo(id);
		iconSprite.spriteName = GetIconSpriteName();
	}

	public void SetColor(Color color)
	{
		iconSprite.color = color;
	}

	private string GetIconSpriteName()
	{
		// An id with no info gives an empty sprite name.
		if (challengeSpecialInfo == null)
		{
			return string.Empty;
		}
		// Builds the name from the effect type's string form, for example effectType 3 gives
		// "ChallengeSpecialIcon_3".
		return string.Format("ChallengeSpecialIcon_{0}", challengeSpecialInfo.effect.effectType);
	}
}
