using System.Collections.Generic;
using UnityEngine;
using FOX3api;
using Torravan;

namespace NorroLin
{
	/// <summary>
	/// Challenge (kadai) effect on one player of the current scene. It starts at the first
	/// challenge frame event: a ground effect on the player and, for the user's team, the
	/// player's information plate. The later trigger events play the challenge's outcome: the
	/// drop or completion pop-up, or the firing effect.
	/// </summary>
	public class ChallengeEffect : MonoBehaviour
	{
		public enum PlayerEffectType
		{
			Occurrence,     // 課題発生
			Progression,    // 課題進行
			Achievement,    // 課題達成
			Firing,         // 課題発動
		}

		/// <summary>
		/// An effect given without a focus scene (the training scenes).
		/// </summary>
		public class EffectSetting
		{
			public PlayerEffectType playerEffectType;
			public ConfigPlayerPrimaryParameter triggerAction;
			public int rarity;
		}

		private const string effectBasePath = "Init/MatchBundles/Effects/Prefab/";

		private static readonly Dictionary<KadaiEffect, PlayerEffectType> effectTypes = new Dictionary<KadaiEffect, PlayerEffectType>()
		{
			{ KadaiEffect.OccurrenceEffect, PlayerEffectType.Occurrence },
			{ KadaiEffect.ProgressionEffect, PlayerEffectType.Progression },
			{ KadaiEffect.AchievementEffect, PlayerEffectType.Achievement },
			{ KadaiEffect.FiringEffect, PlayerEffectType.Firing },
		};

		/// <summary>
		/// Play speed of every challenge effect; 0 holds them.
		/// </summary>
		private static float playSpeed = JuegoSceneManager.defaultPlaySpeed;
		private static List<ChallengeEffect> liveEffects = new List<ChallengeEffect>();

		private MatchDef.TeamSide teamSide;
		private EventJson eventJson;
		private PlayerEffectType effectType;
		private ConfigPlayerPrimaryParameter triggerAction;
		private int rarity;
		private ConfigKadaiItem kadaiItem;
		private JuegoSceneManager.JuegoPlayerLoadInfo playerInfo;
		private Transform playerTrans;
		private bool isValid;
		private bool isPause;
		private List<ChallengeAutoDestroyEffect> effects = new List<ChallengeAutoDestroyEffect>();

		/// <summary>
		/// Adds the effect to parent. With a focus scene challenge its player and challenge are
		/// used; without one, the event's first player and the given setting.
		/// </summary>
		public static ChallengeEffect Create(GameObject parent, MatchDef.TeamSide teamSide, MatchDef.MatchPhase phase, EventJson eventJson, EffectSetting effectSetting, FocusSceneKadai focusSceneKadai = null)
		{
			ChallengeEffect component = parent.AddComponent<ChallengeEffect>();
			component.Init(teamSide, phase, eventJson, effectSetting, focusSceneKadai);
			return component;
		}

		/// <summary>
		/// The challenges of the scene now playing, from the focus sequence of the current
		/// scenario; null when the scene is not one of its focus scenes.
		/// </summary>
		public static List<FocusSceneKadai> GetFocusSceneKadais()
		{
			if (JuegoSceneManager.instance == null)
			{
				return null;
			}
			FocusScene focusScene = JuegoIdMapping.FindFocusScene(JuegoSceneManager.instance.currentSceneName);
			return (focusScene != null) ? focusScene.focusSceneKadais : null;
		}

		/// <summary>
		/// Effect prefab of a team, stage, trigger action and rarity, e.g.
		/// "CHE_P_Firing_SHOOT_3.prefab"; the ground and unique variants end in "_G" and "_U".
		/// </summary>
		public static string GetEffectPath(MatchDef.TeamSide teamSide, PlayerEffectType type, ConfigPlayerPrimaryParameter param, int rarity, bool isGround, bool isUnique)
		{
			string side = (teamSide == MatchDef.TeamSide.Player) ? "P" : "O";
			string path = effectBasePath + "CHE_" + side + "_" + type + "_" + param + "_" + rarity;
			if (isGround)
			{
				path += "_G";
			}
			if (isUnique)
			{
				path += "_U";
			}
			return path + ".prefab";
		}

		/// <summary>
		/// Sets the play speed of all challenge effects; withScene also sets the scene's.
		/// </summary>
		public static void SetPlaySpeed(float speed, bool withScene)
		{
			playSpeed = speed;
			for (int i = liveEffects.Count - 1; i >= 0; i--)
			{
				if (liveEffects[i] == null)
				{
					liveEffects.RemoveAt(i);
					continue;
				}
				liveEffects[i].ApplySpeed();
			}
			if (withScene && JuegoSceneManager.instance != null)
			{
				JuegoSceneManager.instance.SetPlaySpeed(speed);
			}
		}

		private void Init(MatchDef.TeamSide teamSide, MatchDef.MatchPhase phase, EventJson eventJson, EffectSetting effectSetting, FocusSceneKadai focusSceneKadai)
		{
			this.teamSide = teamSide;
			this.eventJson = eventJson;
			liveEffects.Add(this);

			if (focusSceneKadai != null)
			{
				kadaiItem = SingletonMono<KadaiProxy>.instance.GetConfigKadaiItemById(focusSceneKadai.kadaiId);
				if (kadaiItem == null)
				{
					return;
				}
				if (!effectTypes.TryGetValue(focusSceneKadai.kadaiEffect, out effectType))
				{
					effectType = PlayerEffectType.Firing;
				}
				triggerAction = kadaiItem.triggerAction;
				rarity = kadaiItem.rarity;
				playerInfo = FindPlayer(teamSide, focusSceneKadai.kadaiPlayerPosId);
			}
			else if (effectSetting != null)
			{
				effectType = effectSetting.playerEffectType;
				triggerAction = effectSetting.triggerAction;
				rarity = effectSetting.rarity;
				if (eventJson != null && eventJson.juegoPlayerId.Count > 0)
				{
					playerInfo = JuegoSceneManager.instance.SearchTargetPlayer(eventJson.phase, eventJson.juegoPlayerId[0]);
				}
			}

			if (playerInfo == null || playerInfo.animator == null)
			{
				return;
			}
			playerTrans = playerInfo.animator.GetBoneTransform(HumanBodyBones.Hips);
			if (playerTrans == null)
			{
				playerTrans = playerInfo.playerObject.transform;
			}
			isValid = true;

			PlayEffect(true);
			ShowPlayerInformation();
		}

		private static JuegoSceneManager.JuegoPlayerLoadInfo FindPlayer(MatchDef.TeamSide teamSide, int positionId)
		{
			Deck deck = SingletonMono<MatchWork>.instance.GetUseDeck(teamSide);
			if (deck == null)
			{
				return null;
			}
			int inventoryId = SingletonMono<DeckProxy>.instance.GetInventoryIdByPositionId(deck, positionId);
			int juegoPlayerId = JuegoSceneManager.instance.GetJuegoPlayerIdFromInventoryId(teamSide, inventoryId);
			if (juegoPlayerId < 0)
			{
				return null;
			}
			return JuegoSceneManager.instance.SearchTargetPlayer(teamSide, juegoPlayerId);
		}

		private bool IsUnique()
		{
			if (kadaiItem == null || playerInfo == null || teamSide != MatchDef.TeamSide.Player)
			{
				return false;
			}
			Player player = MatchDef.GetPlayer(teamSide, playerInfo.inventoryId);
			return player != null && SingletonMono<KadaiProxy>.instance.IsUniqueAbility(player, kadaiItem.id);
		}

		private void PlayEffect(bool isGround)
		{
			string path = GetEffectPath(teamSide, effectType, triggerAction, rarity, isGround, IsUnique());
			ChallengeAutoDestroyEffect effect = ChallengeAutoDestroyEffect.Create(path, playerTrans, isGround);
			effect.SetPause(isPause);
			effects.Add(effect);
			ApplySpeed();
		}

		/// <summary>
		/// The user's challenge player gets the information plate, with the progress icon while
		/// the challenge progresses.
		/// </summary>
		private void ShowPlayerInformation()
		{
			if (teamSide != MatchDef.TeamSide.Player || kadaiItem == null || MatchUIManager.instance == null)
			{
				return;
			}
			Player player = MatchDef.GetPlayer(teamSide, playerInfo.inventoryId);
			if (player == null)
			{
				return;
			}
			ConfigPlayer configPlayer = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(player.id);
			string playerName = (configPlayer != null) ? configPlayer.nameShort : string.Empty;
			int progressKadaiId = (effectType == PlayerEffectType.Progression) ? kadaiItem.id : -1;
			MatchUIManager.instance.ShowPlayerInformation(MatchDef.GetSide(teamSide), playerInfo.playerObject, playerName, player, new List<int> { kadaiItem.id }, progressKadaiId);
		}

		/// <summary>
		/// The outcome of the challenge. The message ids are navi messages shown with it during
		/// the tutorial.
		/// </summary>
		public void SetTrigger(List<int> messageIds)
		{
			if (!isValid)
			{
				return;
			}

			if (kadaiItem != null && teamSide == MatchDef.TeamSide.Player && MatchUIManager.instance != null)
			{
				MatchPlayerInformation information = MatchUIManager.instance.GetMatchPlayerInformation();
				int kadaiId = kadaiItem.id;
				switch (effectType)
				{
				case PlayerEffectType.Occurrence:
					MatchUIManager.instance.ShowJuegoKadaiDrop(kadaiId, information.GetDropAndCompletionKadaiEffectBase(), 0.0f, () =>
					{
						information.ShowDropAndCompletionKadai(kadaiId);
					});
					break;
				case PlayerEffectType.Achievement:
					{
						KadaiItem.ShowType showType = IsUnique() ? KadaiItem.ShowType.UniqueAchieved : KadaiItem.ShowType.OrderAchieved;
						information.ShowDropAndCompletionKadai(kadaiId);
						MatchUIManager.instance.ShowJuegoKadaiComplete(kadaiId, showType, information.GetDropAndCompletionKadaiEffectBase());
					}
					break;
				}
			}

			if (effectType == PlayerEffectType.Firing || effectType == PlayerEffectType.Achievement)
			{
				PlayEffect(false);
			}

			if (messageIds != null && messageIds.Count > 0 && MatchSceneManager.instance != null)
			{
				MatchSceneManager.instance.StartNaviMessage(EventJson.EventType.MessageTrigger, messageIds, MatchSceneManager.instance.IsTutorial());
			}
		}

		public void SetPause(bool flag)
		{
			isPause = flag;
			for (int i = 0; i < effects.Count; i++)
			{
				if (effects[i] != null)
				{
					effects[i].SetPause(flag);
				}
			}
			ApplySpeed();
		}

		private void ApplySpeed()
		{
			float speed = isPause ? 0f : playSpeed;
			for (int i = 0; i < effects.Count; i++)
			{
				if (effects[i] == null)
				{
					continue;
				}
				Animator[] animators = effects[i].GetComponentsInChildren<Animator>();
				for (int j = 0; j < animators.Length; j++)
				{
					animators[j].speed = speed;
				}
			}
		}

		/// <summary>
		/// Removes the effects this challenge put in the scene.
		/// </summary>
		public void DestroyAllEffect()
		{
			for (int i = 0; i < effects.Count; i++)
			{
				if (effects[i] != null)
				{
					Destroy(effects[i].gameObject);
				}
			}
			effects.Clear();
		}

		private void OnDestroy()
		{
			liveEffects.Remove(this);
		}
	}
}
