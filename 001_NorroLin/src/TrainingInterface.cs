using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Inspector-bound references for the training screen; this class holds no logic, so every field
/// must be wired in the scene or prefab before other scripts read it.
/// </summary>
public class TrainingInterface : MonoBehaviour {
	/// <summary>
	/// Main Data Panel
	/// </summary>
	public GameObject		dataPanel;
	/// <summary>
	/// "playerSlot"
	/// </summary>
	public GameObject		playerSlot;
	/// <summary>
	/// "panel_partners"
	/// </summary>
	public GameObject		partnersPanel;

	/// <summary>
	/// 現在のレベル
	/// </summary>
	public UILabel level;
	/// <summary>
	/// 経験値
	/// </summary>
	public UILabel experience;
	/// <summary>
	/// 肩書き
	/// </summary>
	public UILabel title;
	/// <summary>
	/// サブタイトル
	/// </summary>
	public UILabel subtitle;
	/// <summary>
	/// 必要トレーニングポイント
	/// </summary>
	public UILabel requiredTP;
	/// <summary>
	/// 五角形
	/// </summary>
	public SkillsPentagon pentagon;
	/// <summary>
	/// プレイヤーの位置（レベル？）
	/// </summary>
	public UISprite playerPosition;

	/// <summary>
	/// One entry per partner slot shown in the partners panel; order is whatever the inspector list
	/// holds.
	/// </summary>
	public List<PartnerPlayerScript> partnerPlayers;
}
