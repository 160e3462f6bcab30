using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FOX3api;
using Torravan;

namespace NorroLin.MatchSummary
{
	/// <summary>
	/// A player's icon on the summary pitch: the 3D figure with the player's card, the stamina
	/// and chance gauges, the action name, and the challenge icons and effects shown around it.
	/// </summary>
	public class SummaryPlayer : MonoBehaviour
	{
		private const string EffectBasePath = "Init/MatchBundles/MatchSummary/Prefabs/Effects/";
		private const string KadaiDropEffect = "MatchSummary_KadaiDrop.prefab";
		private const string KadaiCompleteEffect = "MatchSummary_KadaiComplete.prefab";
		private const string KadaiInvokeEffect = "MatchSummary_KadaiInvoke.prefab";
		private const string PointGetLightEffect = "MatchSummary_PointGetLight.prefab";
		private const string GroupOwnerEffect = "MatchSummary_GroupKadaiOwner.prefab";
		private const string GroupFrontLightEffect = "MatchSummary_GroupKadaiLight.prefab";

		/// <summary>
		/// Seconds of playback an effect lives, the action name stays, a group owner's challenge
		/// shows, and between two invoked challenges.
		/// </summary>
		private const float EffectTime = 1.5f;
		private const float ActionNameTime = 1.0f;
		private const float GroupOwnerTime = 1.0f;
		private const float InvokeInterval = 0.6f;

		/// <summary>
		/// Icons are drawn larger in the wide view so they can be told apart from afar.
		/// </summary>
		private const float WideScale = 1.5f;

		private static readonly Vector3 CenterOffset = new Vector3(0f, 1f, 0f);
		private static readonly Vector3 KadaiIconsOffset = new Vector3(0f, 3f, 0f);
		private static readonly Vector3 KadaiInvokeIconsOffset = new Vector3(0f, 2f, 0f);

		private SummaryPlayerModel m_Model;
		private Camera m_Camera;
		private Transform m_KadaiIconsRoot;
		private UILabel m_ActionName;
		private Renderer m_StaminaGauge;
		private UISprite m_ChanceGauge;
		private GameObject m_GroupFrontLight;
		private int m_Stamina;
		private Coroutine m_ActionNameCoroutine;

		public MatchDef.TeamSide TeamSide { get; private set; }
		public int InventoryId { get; set; }
		public int PositionId { get; set; }

		/// <summary>
		/// Centre of the figure, where effects and lines start.
		/// </summary>
		public Transform ActualCenter { get; private set; }

		/// <summary>
		/// Where the invoked challenges show, and where the challenge pop-ups fly to and from.
		/// </summary>
		public Transform KadaiInvokeIconsRoot { get; private set; }

		public int Stamina
		{
			get { return m_Stamina; }
			set
			{
				m_Stamina = value;
				if (m_StaminaGauge != null)
				{
					// The bar is as long (along x) as the rate and takes its colour.
					float rate = SummaryPlayerStamina.CalcStaminaRate(value);
					Vector3 scale = m_StaminaGauge.transform.localScale;
					scale.x = rate;
					m_StaminaGauge.transform.localScale = scale;
					m_StaminaGauge.material.SetTextureOffset("_MainTex", SummaryPlayerStamina.CalcMaterialOffset(rate));
				}
			}
		}

		public Material ColorMaterial
		{
			get { return (m_Model != null) ? m_Model.ColorMaterial : null; }
			set
			{
				if (m_Model != null)
				{
					m_Model.ColorMaterial = value;
				}
			}
		}

		/// <summary>
		/// Puts a copy of the icon prefab on parent (a player slot of the summary).
		/// </summary>
		public static SummaryPlayer Create(GameObject prefab, Transform parent, MatchDef.TeamSide side, Camera camera)
		{
			GameObject go = GameObjectHelper.Instantiate(prefab);
			go.transform.SetParent(parent);
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one;
			SummaryPlayer player = go.GetComponent<SummaryPlayer>();
			player.Init(side, camera);
			return player;
		}

		private void Init(MatchDef.TeamSide side, Camera camera)
		{
			TeamSide = side;
			m_Camera = camera;

			if (GetComponent<SummaryPlayerModel>() != null)
			{
				m_Model = SummaryPlayerModel.Create(gameObject, side);
			}

			ActualCenter = FindOrAddChild("Center", CenterOffset);
			KadaiInvokeIconsRoot = FindOrAddChild("KadaiInvokeIcons", KadaiInvokeIconsOffset);
			m_KadaiIconsRoot = FindOrAddChild("KadaiIcons", KadaiIconsOffset);
			m_ActionName = FindComponent<UILabel>("ActionName");
			m_StaminaGauge = FindComponent<Renderer>("Stamina");
			m_ChanceGauge = FindComponent<UISprite>("ChanceGauge");
			if (m_ActionName != null)
			{
				m_ActionName.gameObject.SetActive(false);
			}
		}

		private Transform FindOrAddChild(string name, Vector3 localPosition)
		{
			Transform child = transform.FindChild(name);
			if (child == null)
			{
				child = new GameObject(name).transform;
				child.SetParent(transform);
				child.localPosition = localPosition;
				child.localRotation = Quaternion.identity;
				child.localScale = Vector3.one;
			}
			return child;
		}

		private T FindComponent<T>(string name) where T : Component
		{
			Transform child = GameObjectHelper.FindChildRecursive(transform, name);
			return (child != null) ? child.GetComponent<T>() : null;
		}

		/// <summary>
		/// Back to the team's materials, without challenge icons or lights.
		/// </summary>
		public void Clear()
		{
			if (m_Model != null)
			{
				m_Model.Clear();
			}
			HideKadaiIcons();
			CloseGroupFrontLight();
		}

		public void SetPlayerItemTexture(RenderTexture texture, int index)
		{
			if (m_Model != null)
			{
				m_Model.SetTexture(texture, index);
			}
		}

		/// <summary>
		/// Larger in the wide view; the players of the attacking team keep their gauges shown.
		/// </summary>
		public void SetSceneType(MatchDef.TeamSide offenseSide, MatchSummarySceneTypes type)
		{
			transform.localScale = Vector3.one * ((type == MatchSummarySceneTypes.Wide) ? WideScale : 1f);
			if (m_ChanceGauge != null)
			{
				m_ChanceGauge.gameObject.SetActive(TeamSide == offenseSide);
			}
		}

		/// <summary>
		/// The team's chance gauge after this player's action, on the player's circle gauge.
		/// </summary>
		public void ShowChanceGauge(int percentage)
		{
			if (m_ChanceGauge != null)
			{
				m_ChanceGauge.gameObject.SetActive(true);
				m_ChanceGauge.fillAmount = Mathf.Clamp01(percentage / 100f);
			}
		}

		public void ShowActionName(PlayerActionType action)
		{
			if (m_ActionName == null)
			{
				return;
			}
			if (m_ActionNameCoroutine != null)
			{
				StopCoroutine(m_ActionNameCoroutine);
			}
			m_ActionName.text = action.ToString();
			m_ActionName.gameObject.SetActive(true);
			m_ActionNameCoroutine = StartCoroutine(HideAfter(m_ActionName.gameObject, ActionNameTime));
		}

		/// <summary>
		/// Light on the player whose action brought the scoring chance.
		/// </summary>
		public void ShowJuegoPointGetLight()
		{
			SpawnEffect(PointGetLightEffect, ActualCenter);
		}

		// ---------------- challenges ----------------

		public void ShowKadaiDropEffect(ConfigKadaiItem kadaiItem)
		{
			SpawnEffect(KadaiDropEffect, ActualCenter);
		}

		public void ShowKadaiCompleteEffect(ConfigKadaiItem kadaiItem)
		{
			SpawnEffect(KadaiCompleteEffect, ActualCenter);
		}

		/// <summary>
		/// The challenge the player has just been given.
		/// </summary>
		public void ShowDropKadaiIcon(Player owner, ConfigKadaiItem kadaiItem)
		{
			AddKadaiIcon(m_KadaiIconsRoot, kadaiItem, IsUnique(owner, kadaiItem) ? KadaiItem.ShowType.UniqueLearning : KadaiItem.ShowType.OrderLearning);
		}

		public void ShowProgressKadaiIcons(Player owner, List<ConfigKadaiItem> kadaiItems)
		{
			for (int i = 0; i < kadaiItems.Count; i++)
			{
				AddKadaiIcon(m_KadaiIconsRoot, kadaiItems[i], IsUnique(owner, kadaiItems[i]) ? KadaiItem.ShowType.UniqueLearning : KadaiItem.ShowType.OrderLearning);
			}
		}

		public void ShowCompletionKadaiIcon(Player owner, ConfigKadaiItem kadaiItem)
		{
			AddKadaiIcon(m_KadaiIconsRoot, kadaiItem, IsUnique(owner, kadaiItem) ? KadaiItem.ShowType.UniqueAchieved : KadaiItem.ShowType.OrderAchieved);
		}

		/// <summary>
		/// The player's challenges that worked in this matchup, one after another; the callback
		/// runs when the last has shown.
		/// </summary>
		public void ShowKadaiInvokeEffects(Player owner, List<ConfigKadaiItem> kadaiItems, System.Action callback)
		{
			StartCoroutine(ShowKadaiInvokeEffectsCoroutine(owner, kadaiItems, callback));
		}

		private IEnumerator ShowKadaiInvokeEffectsCoroutine(Player owner, List<ConfigKadaiItem> kadaiItems, System.Action callback)
		{
			for (int i = 0; i < kadaiItems.Count; i++)
			{
				KadaiItem icon = AddKadaiIcon(KadaiInvokeIconsRoot, kadaiItems[i], IsUnique(owner, kadaiItems[i]) ? KadaiItem.ShowType.UniqueAchieved : KadaiItem.ShowType.OrderAchieved);
				if (icon != null)
				{
					icon.transform.localPosition = new Vector3(i, 0f, 0f);
				}
				SpawnEffect(KadaiInvokeEffect, KadaiInvokeIconsRoot);
				yield return StartCoroutine(WaitPlayback(InvokeInterval));
			}
			yield return StartCoroutine(WaitPlayback(InvokeInterval));
			GameObjectHelper.DestroyAllChildren(KadaiInvokeIconsRoot);
			if (callback != null)
			{
				callback();
			}
		}

		/// <summary>
		/// A group challenge starts from this player towards the targets (world positions).
		/// </summary>
		public void ShowGroupOwnerKadai(Player owner, ConfigKadaiItem kadaiItem, List<Vector3> targetPositions, System.Action callback)
		{
			StartCoroutine(ShowGroupOwnerKadaiCoroutine(owner, kadaiItem, targetPositions, callback));
		}

		private IEnumerator ShowGroupOwnerKadaiCoroutine(Player owner, ConfigKadaiItem kadaiItem, List<Vector3> targetPositions, System.Action callback)
		{
			AddKadaiIcon(KadaiInvokeIconsRoot, kadaiItem, IsUnique(owner, kadaiItem) ? KadaiItem.ShowType.UniqueAchieved : KadaiItem.ShowType.OrderAchieved);
			for (int i = 0; i < targetPositions.Count; i++)
			{
				GameObject effect = SpawnEffect(GroupOwnerEffect, ActualCenter);
				if (effect != null)
				{
					effect.transform.LookAt(targetPositions[i]);
				}
			}
			yield return StartCoroutine(WaitPlayback(GroupOwnerTime));
			GameObjectHelper.DestroyAllChildren(KadaiInvokeIconsRoot);
			if (callback != null)
			{
				callback();
			}
		}

		/// <summary>
		/// Lights this player as a target of a group challenge, until CloseGroupFrontLight.
		/// </summary>
		public void ShowGroupTargetKadai(ConfigKadaiItem kadaiItem)
		{
			CloseGroupFrontLight();
			m_GroupFrontLight = InstantiateEffect(GroupFrontLightEffect, ActualCenter);
			AddKadaiIcon(m_KadaiIconsRoot, kadaiItem, KadaiItem.ShowType.OrderAchieved);
		}

		public void CloseGroupFrontLight()
		{
			if (m_GroupFrontLight != null)
			{
				GameObjectHelper.SafeDestroy(m_GroupFrontLight);
				m_GroupFrontLight = null;
				HideKadaiIcons();
			}
		}

		private void HideKadaiIcons()
		{
			GameObjectHelper.DestroyAllChildren(m_KadaiIconsRoot);
			GameObjectHelper.DestroyAllChildren(KadaiInvokeIconsRoot);
		}

		private bool IsUnique(Player owner, ConfigKadaiItem kadaiItem)
		{
			return owner != null && kadaiItem != null && SingletonMono<KadaiProxy>.instance.IsUniqueAbility(owner, kadaiItem.id);
		}

		private KadaiItem AddKadaiIcon(Transform parent, ConfigKadaiItem kadaiItem, KadaiItem.ShowType showType)
		{
			if (kadaiItem == null)
			{
				return null;
			}
			KadaiItem icon = KadaiItem.Create(parent.gameObject);
			icon.SetKadai(kadaiItem);
			icon.SetupShow(showType, true);
			return icon;
		}

		private GameObject InstantiateEffect(string name, Transform parent)
		{
			GameObject prefab = BundleResource.Load<GameObject>(EffectBasePath + name);
			if (prefab == null)
			{
				return null;
			}
			GameObject effect = GameObjectHelper.Instantiate(prefab);
			effect.transform.SetParent(parent);
			effect.transform.localPosition = Vector3.zero;
			effect.transform.localRotation = Quaternion.identity;
			effect.transform.localScale = Vector3.one;
			EffectHelper.StartParticle(effect);
			return effect;
		}

		private GameObject SpawnEffect(string name, Transform parent)
		{
			GameObject effect = InstantiateEffect(name, parent);
			if (effect != null)
			{
				StartCoroutine(DestroyAfter(effect, EffectTime));
			}
			return effect;
		}

		private IEnumerator DestroyAfter(GameObject go, float time)
		{
			yield return StartCoroutine(WaitPlayback(time));
			GameObjectHelper.SafeDestroy(go);
		}

		private IEnumerator HideAfter(GameObject go, float time)
		{
			yield return StartCoroutine(WaitPlayback(time));
			go.SetActive(false);
			m_ActionNameCoroutine = null;
		}

		/// <summary>
		/// The icons over the figure face the summary camera.
		/// </summary>
		private void LateUpdate()
		{
			if (m_Camera == null)
			{
				return;
			}
			Quaternion rotation = m_Camera.transform.rotation;
			m_KadaiIconsRoot.rotation = rotation;
			KadaiInvokeIconsRoot.rotation = rotation;
		}

		private static IEnumerator WaitPlayback(float time)
		{
			float timer = 0f;
			while (timer < time)
			{
				yield return null;
				timer += Time.deltaTime * SingletonMono<JuegoSceneManager>.instance.speedPlayback;
			}
		}
	}
}
