using System.Collections.Generic;
using UnityEngine;
using Torravan;

namespace NorroLin
{
	/// <summary>
	/// Switches the match cameras as the current scene plays. The camera events of a scene are
	/// the animation events of its CameraEvent prefab, whose string parameter is a
	/// CameraEventJson; each is applied once when the clip time of the scene passes its time.
	/// </summary>
	public class CameraEventManager : SingletonMono<CameraEventManager>
	{
		private class CameraEventData
		{
			public float time;
			public CameraEventJson cameraEventJson;
		}

		/// <summary>
		/// Lowest height a fixed or practice camera looks at.
		/// </summary>
		private const float lookatOffsetY = 1.0f;

		private Dictionary<string, AnimationEventClone[]> eventCache = new Dictionary<string, AnimationEventClone[]>();
		private List<CameraEventData> events = new List<CameraEventData>();
		private int nextEventIndex;
		private string sceneName;
		private float speed = 1.0f;
		private Transform pointTarget;

		private static string GetCameraEventPath(string sceneName)
		{
			return JuegoSceneManager.juegoDataPath + sceneName + "/Event/CameraEvent.prefab";
		}

		public static CameraEventManager Create(GameObject go)
		{
			CameraEventManager component = go.AddComponent<CameraEventManager>();
			component.Init();
			return component;
		}

		private void Init()
		{
			GameObject point = new GameObject("CameraEventPoint");
			point.transform.SetParent(transform);
			pointTarget = point.transform;
		}

		public void ClearCache()
		{
			eventCache.Clear();
		}

		public void LoadEventPrefab(string sceneName)
		{
			eventCache[sceneName] = FrameEventManager.ReadAnimationEvents(GetCameraEventPath(sceneName));
		}

		public void LoadEvent(string sceneName)
		{
			if (!eventCache.ContainsKey(sceneName))
			{
				LoadEventPrefab(sceneName);
			}
			this.sceneName = sceneName;
			events.Clear();
			AnimationEventClone[] clones = eventCache[sceneName];
			for (int i = 0; i < clones.Length; i++)
			{
				if (string.IsNullOrEmpty(clones[i].stringParameter))
				{
					continue;
				}
				CameraEventData data = new CameraEventData();
				data.time = clones[i].time;
				data.cameraEventJson = new CameraEventJson();
				data.cameraEventJson.Deserialize(clones[i].stringParameter);
				events.Add(data);
			}
			nextEventIndex = 0;
		}

		/// <summary>
		/// Starts the loaded events from the beginning of the clip. The events carry their own
		/// phase and the stadium turns itself for a reversed camera, so the flags change nothing
		/// here.
		/// </summary>
		public void StartEvent(MatchDef.MatchPhase phase, bool isReverseCamera, bool isUnique, bool isUniqueAutoCheck)
		{
			nextEventIndex = 0;
		}

		public void SetSpeed(float speed)
		{
			this.speed = speed;
		}

		/// <summary>
		/// Applies, in order, every camera event whose time the scene clock has reached.
		/// </summary>
		public void UpdateEvent()
		{
			if (JuegoSceneManager.instance == null || JuegoCameraManager.instance == null)
			{
				return;
			}
			float time = JuegoSceneManager.instance.playTime;
			while (nextEventIndex < events.Count && events[nextEventIndex].time <= time)
			{
				CameraEventJson cej = events[nextEventIndex].cameraEventJson;
				nextEventIndex++;
				ApplyEvent(cej);
			}
		}

		private void ApplyEvent(CameraEventJson cej)
		{
			JuegoCameraManager cameraManager = JuegoCameraManager.instance;
			switch (cej.type)
			{
			case CameraEventJson.Type.Default:
				cameraManager.SetDefaultCamera();
				break;
			case CameraEventJson.Type.Anime:
				cameraManager.SetAnimationCamera(sceneName, cej.cameraName);
				cameraManager.SetAnimationSpeed(speed);
				break;
			case CameraEventJson.Type.Fixed:
				{
					Transform target = GetWatchTarget(cej);
					if (target != null)
					{
						cameraManager.SetFixedCamera(cej, target, lookatOffsetY);
					}
				}
				break;
			case CameraEventJson.Type.Rail:
				cameraManager.SetRailCamera(cej.cameraName);
				break;
			case CameraEventJson.Type.Practice:
				{
					Transform player = GetPlayer(cej);
					if (player != null)
					{
						cameraManager.SetPracticeCamera(player, lookatOffsetY);
					}
				}
				break;
			case CameraEventJson.Type.BallFixed:
				cameraManager.SetBallFixedCamera(cej, lookatOffsetY);
				break;
			case CameraEventJson.Type.PlayerFixed:
				{
					Transform player = GetPlayer(cej);
					if (player != null)
					{
						cameraManager.SetPlayerFixedCamera(cej, player, lookatOffsetY);
					}
				}
				break;
			}
		}

		private Transform GetPlayer(CameraEventJson cej)
		{
			return JuegoSceneManager.instance.GetPlayerTransform(cej.phase, cej.juegoPlayerId, HumanBodyBones.Hips);
		}

		/// <summary>
		/// What a fixed camera looks at: the ball, a player, or a stadium point on the side the
		/// play runs towards (the Away end while attacking).
		/// </summary>
		private Transform GetWatchTarget(CameraEventJson cej)
		{
			switch (cej.watchType)
			{
			case CameraEventJson.WatchType.Ball:
				return JuegoSceneManager.instance.GetBall();
			case CameraEventJson.WatchType.Player:
				return GetPlayer(cej);
			case CameraEventJson.WatchType.Point:
				if (StadiumDataManager.instance != null && !string.IsNullOrEmpty(cej.pointName))
				{
					StadiumData.PointType pointType = (StadiumData.PointType)System.Enum.Parse(typeof(StadiumData.PointType), cej.pointName);
					MatchDef.Side side = (cej.phase == MatchDef.MatchPhase.Offense) ? MatchDef.Side.Away : MatchDef.Side.Home;
					pointTarget.position = StadiumDataManager.instance.GetPoint(side, pointType);
					return pointTarget;
				}
				break;
			}
			return null;
		}
	}
}
