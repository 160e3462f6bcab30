/*
 * Creates and tracks the ChallengeEffect components for the current scene under one child
 * GameObject, and shows the matchup player names on the match UI. Create should be used rather
 * than AddComponent alone, since Init builds the parent that every ChallengeEffect is created
 * under. SetEffectSetting should run before SetEffectFirst so that the stored setting is passed
 * into each new effect. SetEffectFirst clears the previous effects, shows the matchup, then
 * creates effects from the focus-scene list; SetEffectSecond, SetPause and DestroyAllEffect all
 * act on that same tracked list.
 */
using System.Collections.Generic;
using UnityEngine;
using NorroLin;

public class ChallengeEffectManager : Torravan.SingletonMono<ChallengeEffectManager>
{
	/// <summary>
	/// パーティクルを登録するための親
	/// </summary>
	private GameObject parent = null;

	/// <summary>
	/// エフェクト設定ファイル
	/// </summary>
	private ChallengeEffect.EffectSetting effectSetting;

	/// <summary>
	/// エフェクト登録リスト
	/// </summary>
	private List<ChallengeEffect> challengeEffectList = new List<ChallengeEffect>();

	public static ChallengeEffectManager Create(GameObject go)
	{
		ChallengeEffectManager component = go.AddComponent<ChallengeEffectManager>();
		component.Init();
		return component;
	}

	private void Init()
	{
		//チャレンジエフェクトの親を作る
		parent = new GameObject("ChallengeEffect");
		parent.transform.SetParent(transform);
	}

	private void Update()
	{
	}

	/// <summary>
	/// Each tracked effect first clears its own effects before its component is destroyed. Null
	/// entries are skipped, and destroyed Unity objects compare equal to null. The list is emptied
	/// in every case.
	/// </summary>
	public void DestroyAllEffect()
	{
		//持っているエフェクトを削除
		for (int i = 0; i < challengeEffectList.Count; ++i)
		{
			if (challengeEffectList[i] != null)
			{
				challengeEffectList[i].DestroyAllEffect();
				Object.Destroy(challengeEffectList[i]);
			}
		}
		challengeEffectList.Clear();
	}

	public void SetPause(bool flag)
	{
		for (int i = 0;i < challengeEffectList.Count; ++i)
		{
			challengeEffectList[i].SetPause(flag);
		}
	}

	/// <summary>
	/// シーン名からマッチアップ表示
	/// </summary>
	private void DispMatchupName()
	{
		// -1 marks a key as not found. The names are shown only when both keys end up at zero or
		// above.
		int homeKey = -1;
		int awayKey = -1;

		//シーン名を数値に変更
		ServerMasterDatabase db = ServerMasterData.GetDatabase();
		FOX3api.ConfigScenarioFlow config = db.ConfigScenarioFlow;
		if (config != null)
		{
			string sceneName = Torravan.SingletonMono<JuegoSceneManager>.instance.currentSceneName;
			List<FOX3api.ConfigScene> sceneList = config.configScene;
			int sceneId = 0;
			// The current scene name is read as a numeric id, and a non-numeric name leaves both
			// keys at -1. Example: scene name "12" matches the ConfigScene whose id is 12, and its
			// offKey and defKey become the home and away keys.
			if(int.TryParse(sceneName, out sceneId))
			{
				FOX3api.ConfigScene scene = null;
				for (int i = 0; i < sceneList.Count; ++i)
				{
					FOX3api.ConfigScene s = null;
					s = sceneList[i];
					if (s.id == sceneId)
					{
						scene = s;
						break;
					}
				}
				if (scene != null)
				{
					homeKey = scene.offKey;
					awayKey = scene.defKey;
				}
			}
		}

		// Names are shown only when a MatchUIManager instance exists.
		if (Torravan.SingletonMono<NorroLin.MatchUIManager>.instance != null)
		{
			if( 0 <= homeKey && 0 <= awayKey)
			{
				string homeName = string.Empty;
				string awayName = string.Empty;
				// In the Offense phase the home key names a Player-side player and the away key an
				// Opponent-side player, and the names go to the Home side. In any other phase the
				// team sides swap and the names go to the Away side.
				if (Torravan.SingletonMono<NorroLin.JuegoSceneManager>.instance.currentScenePhase == MatchDef.MatchPhase.Offense)
				{
					homeName = GetPlayerName(MatchDef.TeamSide.Player, homeKey);
					awayName = GetPlayerName(MatchDef.TeamSide.Opponent, awayKey);
					Torravan.SingletonMono<NorroLin.MatchUIManager>.instance.ShowMatchUpPlayersName(MatchDef.Side.Home, homeName, awayName);
				}
				else
				{
					homeName = GetPlayerName(MatchDef.TeamSide.Opponent, homeKey);
					awayName = GetPlayerName(MatchDef.TeamSide.Player, awayKey);
					Torravan.SingletonMono<NorroLin.MatchUIManager>.instance.ShowMatchUpPlayersName(MatchDef.Side.Away, homeName, awayName);
				}
			}
		}
	}

	/// <summary>
	/// Maps the juego player id to an inventory id for the given side, then reads nameShort from
	/// the config player. For the Player side it goes through the local player; otherwise it uses
	/// the opponent dictionary keyed by inventory id.
	/// </summary>
	private string GetPlayerName(MatchDef.TeamSide teamSide,int juegoId)
	{
		string playerName = string.Empty;

		int invId = Torravan.SingletonMono<NorroLin.JuegoSceneManager>.instance.GetInventoryIdFromJuegoPlayerId(teamSide, juegoId);

		if(teamSide == MatchDef.TeamSide.Player)
		{
			var player = Torravan.SingletonMono<PlayerProxy>.instance.GetLocalPlayer (invId);
			var configPlayer = Torravan.SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId (player.id);
			playerName = configPlayer.nameShort;
		}
		else
		{
			Dictionary<int, FOX3api.Player> oppnentPlayers = Torravan.SingletonMono<MatchProxy>.instance.GetOpponentPlayersByInvId();
			var player			= oppnentPlayers [invId];
			var coinfigPlayer	= Torravan.SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId (player.id);
			playerName = coinfigPlayer.nameShort;
		}

		return playerName;
	}

	/// <summary>
	/// ファーストフェイズ開始時にエフェクトをセット
	/// </summary>
	public void SetEffectFirst(EventJson ej)
	{
		//フェイズを取得
		MatchDef.MatchPhase phase = Torravan.SingletonMono<NorroLin.JuegoSceneManager>.instance.currentScenePhase;

		//持っているエフェクトを削除
		DestroyAllEffect();

		//マッチアップ表示
		DispMatchupName();

		//注視するカメラのカットを取得
		List<FOX3api.FocusSceneKadai> focusSceneKadais = ChallengeEffect.GetFocusSceneKadais();

		//カットの取得に失敗
		if(focusSceneKadais == null)
		{
			//カットを指定せずに呼び出し
			ChallengeEffect effect = ChallengeEffect.Create(parent, MatchDef.TeamSide.Player, phase, ej, effectSetting);
			// When no focus cuts are available, exactly one Player-side effect is tracked, created
			// without a cut.
			challengeEffectList.Add(effect);
		}
		else
		{
			Dictionary<MatchDef.TeamSide, int> playerPosIdDictionary = new Dictionary<MatchDef.TeamSide, int>
			{
				{MatchDef.TeamSide.Player, -1},
				{MatchDef.TeamSide.Opponent, -1}
			};

			// Only the first USER-side cut yields an effect, because the loop breaks right after
			// creating it.
			for (int i = 0; i < focusSceneKadais.Count; ++i)
			{
				FOX3api.FocusSceneKadai item = focusSceneKadais[i];
				//攻撃側
				if (item.side == FOX3api.GoalSide.USER)
				{
					MatchDef.TeamSide teamSide = MatchDef.TeamSide.Player;
					playerPosIdDictionary[teamSide] = item.kadaiPlayerPosId;
					ChallengeEffect effect = ChallengeEffect.Create(parent, teamSide, phase, ej, effectSetting, item);
					challengeEffectList.Add(effect);
					break;
				}
			}

			// Unlike the USER pass, this loop does not stop early: every OPPONENT-side cut whose
			// kadaiEffect is Intercept gets its own effect. Example: cuts [USER,
			// OPPONENT/Intercept, OPPONENT/Intercept] produce three tracked effects.
			for (int i = 0; i < focusSceneKadais.Count; ++i)
			{
				FOX3api.FocusSceneKadai item = focusSceneKadais[i];
				//守備側
				if (item.side == FOX3api.GoalSide.OPPONENT && item.kadaiEffect == FOX3api.KadaiEffect.Intercept)
				{
					MatchDef.TeamSide teamSide = MatchDef.TeamSide.Opponent;
					playerPosIdDictionary[teamSide] = item.kadaiPlayerPosId;
					ChallengeEffect effect = ChallengeEffect.Create(parent, teamSide, phase, ej, effectSetting, item);
					challengeEffectList.Add(effect);
				}
			}
		}
	}

	/// <summary>
	/// 2回目以降のエフェクトイベントをセット
	/// </summary>
	public void SetEffectSecond(List<int> messageIds)
	{
		// Passes the same message id list to every tracked effect that is not null.
		for (int i = 0; i < challengeEffectList.Count; ++i)
		{
			if (challengeEffectList [i] != null)
			{
				challengeEffectList [i].SetTrigger(messageIds);
			}
		}
	}

	/// <summary>
	/// エフェクト設定ファイルのセット
	/// </summary>
	public void SetEffectSetting(ChallengeEffect.EffectSetting effectSetting)
	{
		// Only stored here. Only effects created by later SetEffectFirst calls are passed this
		// setting.
		this.effectSetting = effectSetting;
	}


	public ChallengeEffect.EffectSetting GetEffectSetting()
	{
		return effectSetting;
	}
}
