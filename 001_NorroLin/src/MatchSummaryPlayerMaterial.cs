/*
 * Loads each match-summary material template from the bundle once and keeps its own copy of each,
 * so every caller gets the same instances instead of making new ones. Create adds the component
 * and runs Init at once, so the getters only work after Create has returned. The team-specific
 * materials sit in dictionaries keyed by TeamSide, each holding only the Player and Opponent
 * entries. OnDestroy destroys every copy made in Init.
 */
using System.Collections.Generic;

using UnityEngine;

using Torravan;

using NorroLin;

/// <summary>
/// 選手に使用する Material の管理クラス
/// Material を複製しないように、大本となる Material はこちらで持っている
/// </summary>
public class MatchSummaryPlayerMaterial : SingletonMono<MatchSummaryPlayerMaterial>
{
	/// <summary>
	/// Copy of the icon texture template, owned by this component and destroyed in OnDestroy.
	/// </summary>
	private UnityEngine.Material m_PlayerIconTextureMaterial;

	/// <summary>
	/// Fixed team colours used only by GetTeamColor: opaque blue for the user side, opaque red for
	/// the opponent.
	/// </summary>
	readonly Color UserColor     = new Color32(   0,   0, 255, 255);
	readonly Color OpponentColor = new Color32( 255,   0,   0, 255);

	/// <summary>
	/// Each of these three dictionaries is filled in Init with exactly two entries, one for Player
	/// and one for Opponent.
	/// </summary>
	private Dictionary<MatchDef.TeamSide, UnityEngine.Material> m_TeamActualColorMaterials   = new Dictionary<MatchDef.TeamSide, UnityEngine.Material>();
	private Dictionary<MatchDef.TeamSide, UnityEngine.Material> m_TeamMirrorColorMaterials   = new Dictionary<MatchDef.TeamSide, UnityEngine.Material>();
	private Dictionary<MatchDef.TeamSide, UnityEngine.Material> m_TeamActionLineColorMaterials   = new Dictionary<MatchDef.TeamSide, UnityEngine.Material>();

	private UnityEngine.Material m_BallPositionMaterial;

	public static MatchSummaryPlayerMaterial Create(GameObject go)
	{
		// Init is private, so Create is the only path that fills the materials; a component added
		// any other way returns null from the single-material getters.
		MatchSummaryPlayerMaterial component = go.AddComponent<MatchSummaryPlayerMaterial>();
		component.Init();
		return component;
	}

	private void Init()
	{
		// プレイヤーアイコンのテクスチャー用のマテリアル
		Material mat = BundleResource.Load<UnityEngine.Material>(
			"Init/MatchBundles/MatchSummary/Materials/MatchSummary_PlayerIconTexture.mat");
		// new Material(mat) makes a runtime copy, so later property changes on the shared instance
		// leave the bundle asset untouched.
		m_PlayerIconTextureMaterial = new UnityEngine.Material(mat);

		// チーム別の土台のマテリアル
		Material userMat = BundleResource.Load<UnityEngine.Material>(
			"Init/MatchBundles/MatchSummary/Materials/MatchSummary_base_user.mat");
		Material opponentMat = BundleResource.Load<UnityEngine.Material>(
			"Init/MatchBundles/MatchSummary/Materials/MatchSummary_base_opponent.mat");
		// Dictionary.Add throws on a key that is already present, so Init can run only once per
		// component.
		m_TeamActualColorMaterials.Add(MatchDef.TeamSide.Player,   new UnityEngine.Material(userMat));
		m_TeamActualColorMaterials.Add(MatchDef.TeamSide.Opponent, new UnityEngine.Material(opponentMat));

		// チーム別の選手の鏡に映る土台のマテリアル
		Material userMirrorMat = BundleResource.Load<UnityEngine.Material>(
			"Init/MatchBundles/MatchSummary/Materials/MatchSummary_base_user_mirror.mat");
		Material opponentMirrorMat = BundleResource.Load<UnityEngine.Material>(
			"Init/MatchBundles/MatchSummary/Materials/MatchSummary_base_opponent_mirror.mat");
		m_TeamMirrorColorMaterials.Add(MatchDef.TeamSide.Player,   new UnityEngine.Material(userMirrorMat));
		m_TeamMirrorColorMaterials.Add(MatchDef.TeamSide.Opponent, new UnityEngine.Material(opponentMirrorMat));

		// チーム別のアクションラインのマテリアル
		Material userActionLineMat = BundleResource.Load<Material>(
			"Init/MatchBundles/MatchSummary/Materials/MatchSummary_linepass_user.mat");
		Material opponentActionLineMat = BundleResource.Load<Material>(
			"Init/MatchBundles/MatchSummary/Materials/MatchSummary_linepass_opponent.mat");
		m_TeamActionLineColorMaterials.Add(MatchDef.TeamSide.Player,   new UnityEngine.Material(userActionLineMat));
		m_TeamActionLineColorMaterials.Add(MatchDef.TeamSide.Opponent, new UnityEngine.Material(opponentActionLineMat));

		// ボールポジションのマテリアル
		Material ballPosMat = BundleResource.Load<UnityEngine.Material>(
			"Init/MatchBundles/MatchSummary/Materials/MatchSummary_base_ballposition.mat");
		m_BallPositionMaterial = new UnityEngine.Material(ballPosMat);
	}

	public Material GetPlayerIconTextureMaterial()
	{
		return m_PlayerIconTextureMaterial;
	}

	public Material GetTeamActualColorMaterial(MatchDef.TeamSide side)
	{
		// The indexer throws KeyNotFoundException for any side other than Player or Opponent; the
		// same holds for the two getters below.
		return m_TeamActualColorMaterials[side];
	}
	public Material GetTeamMirrorColorMaterial(MatchDef.TeamSide side)
	{
		return m_TeamMirrorColorMaterials[side];
	}
	public Material GetTeamActionLineColorMaterial(MatchDef.TeamSide side)
	{
		return m_TeamActionLineColorMaterials[side];
	}
	public Color GetTeamColor(MatchDef.TeamSide side)
	{
		// Every side other than Player, not only Opponent, gets the opponent colour.
		return (side == MatchDef.TeamSide.Player) ? UserColor : OpponentColor;
	}

	public Material GetBallPositionMaterial()
	{
		return m_BallPositionMaterial;
	}

	/// <summary>
	/// Materials created with new are not freed when the component goes away, so each copy from
	/// Init is destroyed here: one icon material, two per team dictionary and the ball-position
	/// material.
	/// </summary>
	private void OnDestroy()
	{
		// プレイヤーアイコンのテクスチャー用のマテリアル
		GameObjectHelper.SafeDestroy(m_PlayerIconTextureMaterial);

		foreach(var pair in m_TeamActualColorMaterials)
		{
			GameObjectHelper.SafeDestroy(pair.Value);
		}

		foreach(var pair in m_TeamMirrorColorMaterials)
		{
			GameObjectHelper.SafeDestroy(pair.Value);
		}

		foreach(var pair in m_TeamActionLineColorMaterials)
		{
			GameObjectHelper.SafeDestroy(pair.Value);
		}

		GameObjectHelper.SafeDestroy(m_BallPositionMaterial);
	}
}
