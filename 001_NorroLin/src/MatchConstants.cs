/// <summary>
/// マッチ関連の定数を定義するクラス
/// </summary>
public static class MatchConstants
{
	/// <summary>
	/// テクスチャのサイズ以下、適用データのコンフィグ
	/// </summary>
	public const int PLAYER_LOW_COL_TEX_SIZE = 512;
	/// <summary>
	/// The high colour size of 1024 is twice the low colour size of 512, and the normal-map size
	/// equals the low colour size.
	/// </summary>
	public const int PLAYER_HIGH_COL_TEX_SIZE = 1024;
	public const int PLAYER_NRM_TEX_SIZE = 512;

	/// <summary>
	/// バンドルファイルのルート
	/// </summary>
	public const string BUNDLE_ROOT = "Init/MatchBundles/";
	
	/// <summary>
	/// プレイヤーのアセットバンドルパス
	/// </summary>
	public const string PLAYER_HEAD_MODEL_PATH = "Init/MatchBundles/Players/Models/Head/";
	/// <summary>
	/// These paths repeat the BUNDLE_ROOT prefix literally instead of building on the constant, so
	/// changing BUNDLE_ROOT does not move them. Folder paths end in '/' so a file name can be
	/// appended directly.
	/// </summary>
	public const string PLAYER_HAIR_MODEL_PATH = "Init/MatchBundles/Players/Models/Hair/";

	public const string PLAYER_HEAD_TEX_PATH = "Init/MatchBundles/Players/Textures/Head/";
	/// <summary>
	/// Normal maps sit in their own NormalMap/Head subtree, not inside the head texture folder
	/// above.
	/// </summary>
	public const string PLAYER_HEAD_NM_TEX_PATH = "Init/MatchBundles/Players/Textures/NormalMap/Head/";
	public const string PLAYER_HAIR_TEX_PATH = "Init/MatchBundles/Players/Textures/Hair/";
	public const string PLAYER_BODY_TEX_PATH = "Init/MatchBundles/Players/Textures/Body/";
	public const string PLAYER_SHOE_TEX_PATH = "Init/MatchBundles/Players/Textures/Shoe/";
	/// <summary>
	/// Although its name lacks TEX, this folder lies under Textures like its neighbours.
	/// </summary>
	public const string PLAYER_CLUB_PATH = "Init/MatchBundles/Players/Textures/ClubTeam/";
	public const string PLAYER_GLOVE_TEX_PATH = "Init/MatchBundles/Players/Textures/Glove/";
	/// <summary>
	/// Both prefab constants are complete file paths with an extension, not folders ending in '/'.
	/// </summary>
	public const string PLAYER_PREFAB_PATH = "Init/MatchBundles/Players/Prefabs/JuegoPlayer.prefab";
	public const string KEEPER_SHORTS_PREFAB_PATH = "Init/MatchBundles/Players/Prefabs/JuegoKeeperShorts.prefab";
	
	/// <summary>
	/// ゴールネットの物理マテリアルパス
	/// </summary>
	public const string GOAL_NET_PHYSIC_MATERIAL = "Init/MatchBundles/Goals/PhysicMaterials/GoalNet.physicMaterial";

	/// <summary>
	/// スタジアム関連のアセットバンドルパス
	/// </summary>
	public const string STADIUM_PATH = "Init/MatchBundles/Stadiums/";
	/// <summary>
	/// Also a full prefab file path, nested below the STADIUM_PATH folder.
	/// </summary>
	public const string RAIL_CAMERA_COLLISION_PATH = "Init/MatchBundles/Stadiums/Models/RailCameraCollision.prefab";
	
	/// <summary>
	/// BitmapFontのアセットパス
	/// </summary>
	public const string BMFONT_PLAYER_TEX_PATH = "BitmapFonts/Textures/Players/";
	
	/// <summary>
	/// スタジアムのライトマップアセットバンドルパス
	/// </summary>
	public const string LIGHTMAP_ROOT = "Init/MatchBundles/Stadiums/Lightmaps/";
	/// <summary>
	/// A bare file name with an extension and no folder prefix.
	/// </summary>
	public const string CROWD_LIGHTMAP_DATA_TEX_NAME = "CrowdLightmapData.png";
	
	/// <summary>
	/// スタジアムのクラウドトランスフォームアセットバンドルパス
	/// </summary>
	public const string CROWD_TRANSFORM_TEX_ROOT = "Init/MatchBundles/Stadiums/Textures/crowd_transform_tex/";
	
	/// <summary>
	/// クラウドバッチングの接尾詞.LOD使用する場合は末尾がh0,h1
	/// </summary>
	public const string BATCH_CROWD_MODEL_POSTFIX = "_h0";
	
	/// <summary>
	/// スタジアムサマリーのゴール名
	/// </summary>
	public const string GOAL_HOME_NAME = "GoalHome";
	/// <summary>
	/// Counterpart of GOAL_HOME_NAME for the away goal.
	/// </summary>
	public const string GOAL_AWAY_NAME = "GoalAway";

	// アニメーション用アセットバンドル
	public const string ANIMATION_ASSETBUNDLE_NAME_ROOT = "init/matchbundles/juegoanimations/";
}
