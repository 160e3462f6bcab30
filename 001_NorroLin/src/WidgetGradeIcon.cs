/*
 * Shows a club grade icon with an optional league division badge on top, both worked out from one
 * division id. Init finds the Icon and Icon/DivisionIcon textures. SetDivisionId then gets the
 * league and grade ids from HomeProxy and MenuUtil and loads the grade texture, and SetLeagueId
 * loads or hides the badge. Depth, position and size are applied after that. When a callback is
 * given, the Icon becomes a tap target that forwards to it, and the static loaders map 1-based ids
 * to bundled texture paths without needing an instance.
 */
using UnityEngine;
using Torravan;

public class WidgetGradeIcon : MonoBehaviour {

	/// <summary>
	/// Indexed by grade id minus one, with ten entries.
	/// </summary>
	private static string[] ClubGradeIconPaths = new string[] {	"Init/ClubGradeIcon/256x256/1.png",
																"Init/ClubGradeIcon/256x256/2.png",
																"Init/ClubGradeIcon/256x256/3.png",
																"Init/ClubGradeIcon/256x256/4.png",
																"Init/ClubGradeIcon/256x256/5.png",
																"Init/ClubGradeIcon/256x256/6.png",
																"Init/ClubGradeIcon/256x256/7.png",
																"Init/ClubGradeIcon/256x256/8.png",
																"Init/ClubGradeIcon/256x256/9.png",
																"Init/ClubGradeIcon/256x256/10.png" };

	/// <summary>
	/// Indexed by league id minus one, with seven entries.
	/// </summary>
	private static string[] LeagueDivisionPath = new string[] {	"Init/DivisionIcon/256x256/1.png",
																"Init/DivisionIcon/256x256/2.png",
																"Init/DivisionIcon/256x256/3.png",
																"Init/DivisionIcon/256x256/4.png",
																"Init/DivisionIcon/256x256/5.png",
																"Init/DivisionIcon/256x256/6.png",
																"Init/DivisionIcon/256x256/7.png" };
	
	public struct Options
	{
		public int divisionId;
		public Vector3 position;
		public int depth;
		
		public SimpleButtonBase.buttonCallBack callbackFunc;
		public object callbackParam;

		public int width;
		public int height;
	}

	/// <summary>
	/// Kept so OnClickIcon can reach callbackFunc after Init returns.
	/// </summary>
	private Options options;
	private int gradeId;
	private int leagueId;
	private UITexture gradeTexture;
	private UITexture leagueTexture;

	public static WidgetGradeIcon Create( GameObject parent, Options options ) {

		GameObject _instance = BundleResource.Load<GameObject> ("Prefabs/SceneUI/Common/WidgetGradeIcon.prefab");

		GameObject go = NGUITools.AddChild (parent, _instance);
		var gradeIcon = go.AddComponent<WidgetGradeIcon> ();
		gradeIcon.Init (options);
		return gradeIcon;
	}

	public void Init( Options options )
	{
		this.options = options;
		
		var childTrans = transform.FindChild ("Icon");
		if (childTrans != null) {
			gradeTexture = childTrans.gameObject.GetComponent<UITexture>();
		}

		var childTrans2 = transform.FindChild ("Icon/DivisionIcon");
		if (childTrans2 != null) {
			leagueTexture = childTrans2.gameObject.GetComponent<UITexture>();
		}
		
		SetDivisionId (this.options.divisionId);
		// Re-applies the league id that SetDivisionId just set. This loads the badge texture, or
		// hides the badge when the id is 0 or less.
		SetLeagueId (leagueId);
		SetDepth (this.options.depth);
		SetPosition (this.options.position);
		// A zero width or height, as in a default Options, keeps the prefab's size.
		SetDimension (this.options.width, this.options.height);
		// Activates the badge for a positive id. For 0 or less it stays hidden by SetLeagueId.
		if (leagueId > 0)
			SetLeagueEnable (true);
		
		if (options.callbackFunc != null)
		{
			SimpleButtonUtility.GetOrCreate<SimpleTextureButton>(childTrans.gameObject, OnClickIcon, options.callbackParam);
		}
	}

	private void OnClickIcon(object param)
	{
		options.callbackFunc(param);
	}

	public void SetDimension(int width, int height)
	{
		if (width == 0 || height == 0) {
			return;
		}

		if (gradeTexture != null)
		{
			gradeTexture.width = width;
			gradeTexture.height = height;
		}
	}

	public void SetPosition(Vector3 pos)
	{
		transform.localPosition = pos;
	}

	public void SetDepth( int depth )
	{
		if (gradeTexture != null)
		{
			gradeTexture.depth = depth;
		}
		if (leagueTexture != null)
		{
			// The badge sits one depth above the grade texture so it draws on top of it.
			leagueTexture.depth = depth + 1;
		}
	}
	
	public void SetDivisionId( int divisionId )
	{
		leagueId = SingletonMono<HomeProxy>.instance.SearchLeagueIdFromAllDivisions (divisionId);
		gradeId = MenuUtil.ConvertDivisionIdToGrade (divisionId);
		
		SetGradeId (gradeId);
	}
	
	public void SetLeagueId( int id )
	{
		leagueId = id;

		if (leagueTexture != null)
		{
			if (id <= 0) {
				SetLeagueEnable (false);
			} else {
				var texture = LoadLeagueDivisionIconTexture (id);
				if( texture != null )
				{
					leagueTexture.mainTexture = texture;
				}
			}
		}
	}
	
	public void SetGradeId( int id )
	{
		gradeId = id;
		
		if (gradeTexture != null)
		{
			var texture = LoadClubGradeIconTexture (id);
			if( texture != null )
			{
				gradeTexture.mainTexture = texture;
			}
		}
	}
	
	public UIWidget GetIconWidget()
	{
		return transform.FindChild("Icon").GetComponent<UIWidget>();;
	}
	
	public int GetGradeId()
	{
		return gradeId;
	}
	
	public int GetLeagueId()
	{
		return leagueId;
	}
	
	public void SetLeagueEnable(bool sw)
	{
		leagueTexture.gameObject.SetActive (sw);
	}

	public static Texture LoadClubGradeIconTexture( int id )
	{
		DebugUtils.Assert (0 < id && id <= ClubGradeIconPaths.Length, "Unknown club id: id=" + id);
		int index = id - 1;
		// After the assert, ids of 0 or below fall back to the first path. For example, id 3 gives
		// index 2 and id 0 gives index 0.
		if (index < 0) {
			index = 0;
		}
		
		var path = ClubGradeIconPaths [index];
		
		return BundleResource.Load<Texture>(path);
	}

	public static Texture LoadLeagueDivisionIconTexture( int id )
	{
		DebugUtils.Assert (0 < id && id <= LeagueDivisionPath.Length, "Unknown division league id: id=" + id);
		int index = id - 1;
		if (index < 0) {
			index = 0;
		}
		
		var path = LeagueDivisionPath [index];
		
		return BundleResource.Load<Texture>(path);
	}
	
}
