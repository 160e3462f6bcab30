using System.Collections;
using UnityEngine;
using FOX3api;
using Torravan;
using NorroLin;

/// <summary>
/// The 3D challenge player shown behind the challenge screens. It is built over a few frames,
/// outlives scene changes, and stays until Destroy.
/// </summary>
public class TrainingJuegoSceneManager : SingletonMono<TrainingJuegoSceneManager>
{
	private Player m_Player;
	private bool m_IsReady;

	public static TrainingJuegoSceneManager Create(Player player)
	{
		GameObject go = new GameObject("TrainingJuegoScene");
		Object.DontDestroyOnLoad(go);
		TrainingJuegoSceneManager component = go.AddComponent<TrainingJuegoSceneManager>();
		component.Init(player);
		return component;
	}

	/// <summary>
	/// Removes the stage and its player.
	/// </summary>
	public static void Destroy()
	{
		if (instance == null)
		{
			return;
		}
		GameObject go = instance.gameObject;
		ReleaseInstance();
		Object.Destroy(go);
	}

	public bool IsReady()
	{
		return m_IsReady;
	}

	private void Init(Player player)
	{
		m_Player = player;
		StartCoroutine(Load());
	}

	/// <summary>
	/// The player wears the club kit of its own team, as the user's player on the home side.
	/// </summary>
	private IEnumerator Load()
	{
		yield return null;

		if (m_Player != null)
		{
			ConfigPlayer configPlayer = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(m_Player.id);
			bool isGoalie = SingletonMono<PlayerProxy>.instance.IsGoalKeeperByConfigPlayer(configPlayer);
			PlayerProxy.PlayerModelData modelData = SingletonMono<PlayerProxy>.instance.GetPlayerModelData(true, m_Player.id, MatchDef.Side.Home, isGoalie, PlayerProxy.UniformMode.Club);
			if (modelData.IsInitialized())
			{
				GameObject playerObject = PlayerLoader.LoadPlayerData(modelData, true);
				playerObject.transform.SetParent(transform);
				playerObject.transform.localPosition = Vector3.zero;
				yield return null;
			}
		}

		m_IsReady = true;
	}
}
