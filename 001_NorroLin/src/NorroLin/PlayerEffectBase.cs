using UnityEngine;

namespace NorroLin
{
	/// <summary>
	/// プレイヤー用のエフェクト用ベースクラス
	/// </summary>
	public class PlayerEffectBase : MonoBehaviour
	{

	}
}
