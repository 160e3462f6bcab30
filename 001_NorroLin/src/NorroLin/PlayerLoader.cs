/*
 * Instantiates the body prefab from the model data, names it "Player " plus the player's name, and
 * hands the data and texture flag to the PlayerCreator on that prefab before returning the object.
 */
using UnityEngine;
using System.IO;
using Path=System.IO.Path;
using Torravan;

namespace NorroLin
{
	public class PlayerLoader
	{
		public PlayerLoader(){}

		/// <summary>
		/// プロキシーから取得したプレイヤーモデルをロード
		/// </summary>
		/// <param name="playerModelData">プレイヤーの持つ情報</param>
		/// <returns>A LOADED DATA</returns>
		public static GameObject LoadPlayerData(PlayerProxy.PlayerModelData playerModelData, bool needHighColorTexture = false)
		{
			GameObject goBody = GameObjectHelper.Instantiate(playerModelData.BodyData.Prefab);
			var obj = goBody.GetComponent<PlayerCreator>();
			goBody.name = "Player " + playerModelData.Name;
			obj.Init(playerModelData, needHighColorTexture);

			return goBody;
		}
	}
}
