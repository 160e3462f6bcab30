/*
 * Starts a short-lived special effect for a match event. Create stores the event and picks the
 * effect type, which stays KickImpact unless the config's isOverwriteSpecialEffect replaces it.
 * Every type attaches the same ball effect prefab to the ball for effectLifeTime seconds.
 * DribbleDash and BallTrail also look up the hips transform of the event's first player and log
 * the event details as a warning when none is found.
 */
using UnityEngine;
using Torravan;

namespace NorroLin
{
    public class SpecialEffect : PlayerEffectBase
    {
	    private enum Step
	    {
	        Init,
	        End
	    }

	    public enum EffectType
		{
			KickImpact = 0,
			DribbleDash,
			BallTrail
		}

		private Step step;
		private EffectType effectType;
		private float effectLifeTime = 2f;
		private EventJson eventJson;

		public static SpecialEffect Create(GameObject go, MatchDef.MatchPhase phase, EventJson eventJson)
		{
			var component = go.AddComponent<SpecialEffect>();
			component.Init(eventJson);

			return component;
		}

		private void Init(EventJson eventJson)
		{
			this.eventJson = eventJson;

		    MatchConfig config = GameConfig.norroLinConfig;

			if (config.isOverwriteSpecialEffect)
			{
				// The config value is cast directly to the enum, so only 0, 1 or 2 reaches a case;
				// any other value starts no effect.
				effectType = (EffectType)config.specialEffectType;
			}

			switch (effectType)
			{
                case EffectType.KickImpact:
	                //キック時ボールエフェクト
	                StartBallEffect();
                    break;

                case EffectType.DribbleDash:
	                //キック時ボールエフェクト
		            StartBallEffect();
	                //プレイヤーエフェクト
		            StartPlayerEffect();
                    break;

                case EffectType.BallTrail:
		            //キック時ボールエフェクト
		            StartBallEffect();
		            //プレイヤーエフェクト
		            StartPlayerEffect();
					break;	
			}
		}

		/// <summary>
		/// ボール用のエフェクト
		/// </summary>
		void StartBallEffect()
		{
		    GameObject ballEffect = BundleResource.Load<GameObject>("Init/MatchBundles/Effects/Prefab/SPE_T_N01.prefab");
		    GameObject effectGO   = GameObjectHelper.Instantiate<GameObject>(ballEffect);
		    
		    Transform ball = JuegoSceneManager.instance.GetBall();
		    
		    // Parenting to the ball with zero local position and rotation makes the effect follow
		    // the ball. Destroy removes it after effectLifeTime, 2 seconds by default.
		    effectGO.transform.SetParent(ball);
		    effectGO.transform.localPosition = Vector3.zero;
		    effectGO.transform.localRotation = Quaternion.identity;

		    Destroy(effectGO, effectLifeTime);
		}

		/// <summary>
		/// プレイヤー用のエフェクト
		/// </summary>
		void StartPlayerEffect()
		{
			MatchDef.MatchPhase phase = eventJson.phase;
			// Only the first entry of juegoPlayerId is used, and it is looked up for the event's
			// phase.
			Transform playerTrans = JuegoSceneManager.instance.GetPlayerTransform (phase, eventJson.juegoPlayerId [0], HumanBodyBones.Hips);

			if (playerTrans == null)
			{
				DispErrorDialog(eventJson);
				return;
			}
        }

        void Update()
	    {
        }

		/// <summary>
		/// Builds one warning text from the serialized event, the current scene name, the event
		/// type and the phase, then logs it. juegoPlayerId is appended as its ToString text.
		/// </summary>
		void DispErrorDialog(EventJson ej)
		{
			string ss = JuegoSceneManager.instance.currentSceneName;

			string str = "error event json : " + ej.Serialize() + "\n";

			str += "sceneName : " + ss + "\n";
			str += "eventType : " + ej.eventType + "\n";
			str += "phase : " + ej.phase + "\n";
			str += "juegoPlayerId : " + ej.juegoPlayerId + "\n";

			DebugUtils.LogWarning (str);
		}
	}
}
