using UnityEngine;

/// <summary>
/// プレイヤーモデルの参照用データ
/// </summary>
[System.Serializable]
public struct PlayerModelRefInfo
{
	/// <summary>
	/// ボディー用レンダラー
	/// </summary>
	public SkinnedMeshRenderer	BodyRenderer;
	
	/// <summary>
	/// ボディーのメッシュ
	/// </summary>
	public Mesh					BodyMesh;
}
