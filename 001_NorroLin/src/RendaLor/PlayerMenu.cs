using System.Collections.Generic;
using UnityEngine;
using Torravan;

namespace RendaLor
{
	/// <summary>
	/// Players tab of the home screen: panel buttons to training, evolution, rebirth, transfer and
	/// the player list.
	/// </summary>
	public class PlayerMenu : GameMenuBase
	{
		/// <summary>
		/// Each name builds a child lookup "Button" + name under "MenuPlayerPanel"; Num stays last.
		/// </summary>
		private enum ButtonType
		{
			Panel01 = 0,
			Panel02 = 1,
			Panel03 = 2,
			Panel04 = 3,
			Panel05 = 4,
			Num = 5,
		}

		/// <summary>
		/// The text of each button's Label, indexed by ButtonType.
		/// </summary>
		readonly string[] textTbl = new string[] {
			"PlayerMenu.Training",
			"PlayerMenu.Evolution",
			"PlayerMenu.Rebirth",
			"PlayerMenu.Transfer",
			"PlayerMenu.PlayerList"
		};

		private List<Transform> buttonTransTbl;

		void OnEnable()
		{
			if (buttonTransTbl != null)
			{
				for (int i = 0; i < buttonTransTbl.Count; ++i)
				{
					if (buttonTransTbl[i] != null)
					{
						buttonTransTbl[i].localScale = Vector3.one;
					}
				}
			}
		}

		private void Awake()
		{
			SetupButtons();
		}

		public void SetupButtons()
		{
			buttonTransTbl = new List<Transform>();
			Transform panel = gameObject.transform.FindChild("MenuPlayerPanel");

			for (int i = 0, num = (int)ButtonType.Num; i < num; ++i)
			{
				ButtonType type = (ButtonType)i;
				Transform buttonTransform = panel.FindChild("Button" + type.ToString());
				buttonTransTbl.Add(buttonTransform);

				buttonTransform.FindChild("Label").GetComponent<UILabel>().text = SingletonMono<LocalizationProxy>.instance.GetKey(textTbl[i]);
				SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(buttonTransform.gameObject, OnButtonPanel, type);
			}
		}

		private void OnButtonPanel(object param)
		{
			DebugUtils.Log("PlayerMenu:" + DebugUtils.GetMethod() + " " + param);

			ButtonType buttonType = (ButtonType)(int)param;

			GameObject sceneHomeGameObject = SingletonMono<SceneManager>.instance.GetNowSceneGameObject();
			SceneHome homeScene = sceneHomeGameObject.GetComponent<SceneHome>();

			switch (buttonType)
			{
			case ButtonType.Panel01:
				homeScene.GotoPlayerManagementScene();
				break;
			case ButtonType.Panel02:
				homeScene.ChangeScene(SceneManager.SceneName.PlayerEvolution);
				break;
			case ButtonType.Panel03:
				homeScene.ChangeScene(SceneManager.SceneName.PlayerRebirth);
				break;
			case ButtonType.Panel04:
				homeScene.ChangeScene(SceneManager.SceneName.TransferMain);
				break;
			case ButtonType.Panel05:
				// The list is filled before the jump, as the global menu does.
				PlayerListWindow.SetPlayersOnList(PlayerProxy.instance.GetLocalPlayers(true), false);
				homeScene.ChangeScene(SceneManager.SceneName.PlayerList);
				break;
			}
		}
	}
}
