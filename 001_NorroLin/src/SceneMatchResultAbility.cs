/*
 * Shows how often each player's mastered kadai fired in the last match. InitScene builds the
 * background, header, title bar and a footer whose back button ends the scene. It then collects
 * invoke data from the match report, starting players first and then substitutes sorted by
 * position1. If any rows exist a scroll view with one item per row is created; otherwise the None
 * object is shown instead. UpdateScene reports completion only after the back button, and
 * FinishScene changes to the scene taken from PeekLastScene.
 */
using FOX3api;
using System;
using System.Collections.Generic;
using UnityEngine;
using Torravan;

public class SceneMatchResultAbility : SceneTop<SceneMatchResultAbility>
{
	/// <summary>
	/// One list row: the player, the mastered kadai, the fire and potential counts from the report,
	/// and their rounded percentage.
	/// </summary>
	struct KadaiInvokeData
	{
		public Player Player;
		public KadaiProxy.PlayerKadai Kadai;
		public int Fire;
		public int Potential;
		public int Rate;
	}


	/// <summary>
	/// Report data keyed first by player inventory id and then by kadai id.
	/// </summary>
	private Dictionary<int, Dictionary<int, FOX3api.Count>> m_FiredKadaisByPlayerInvId;
	/// <summary>
	/// Rows in display order. OnLoadItem indexes into it by scroll item number.
	/// </summary>
	private List<KadaiInvokeData> m_InvokeKadais = new List<KadaiInvokeData>();

	protected override void InitScene()
	{
		var nowSceneUI = SceneManager.instance.GetNowSceneUI();

		//BG
		Menu.MenuBG.instance.ShowBackground( "Init/SingleFiles/BG/BG_Common03.png", false );
		Header.MenuHeader.ShowInGameObject( nowSceneUI, false );

		//TitleBar
		WidgetCommonTitleBar.Create( nowSceneUI, "Icons_Kadai", LocalizationProxy.instance.GetKey("MatchResult.AbilityList.Title") );

		//ボタン
		WidgetCommonFooter.Options options = new WidgetCommonFooter.Options();
		options.backButtonPressed = OnBackButtonPressed;
		WidgetCommonFooter.Create( nowSceneUI, options );

		var dto = (EndComMatchOutDto)MatchProxy.instance.EndMatchOutDto;
		var widHelper = nowSceneUI.transform.FindChild("Abilities/List/Panel").GetComponent<WidgetCommonScrollViewHelper>();

		//Kadaiデータ生成
		InitKadais(dto);

		//行データ生成
		var hasKadais = 0 < m_InvokeKadais.Count;

		//スクロールビュー初期化
		if (hasKadais)
		{
			// The scroll view is created only when there is at least one row.
			InitScrollView(widHelper);
		}

		//表示切替
		var noneObj = nowSceneUI.transform.FindChild("Abilities/List/None");
		widHelper.gameObject.SetActive(hasKadais);
		noneObj.gameObject.SetActive(!hasKadais);
	}

	private Dictionary<int, KadaiProxy.PlayerKadai> GetMasteredPlayerKadaisDictFromPlayer(Player player)
	{
		return KadaiProxy.instance.GetMasteredPlayerKadaisDictFromPlayer(player);
	}

	private void InitmFiredKadaisByPlayerInvId(EndComMatchOutDto dto)
	{
		m_FiredKadaisByPlayerInvId = dto.matchReport.firedKadaisByPlayerInvId;
	}

	private List<KadaiInvokeData> CreateKadaiInvokeData(Player player)
	{
		var masteredKadaiDict = GetMasteredPlayerKadaisDictFromPlayer(player);
		var ret = new List<KadaiInvokeData>();
		// Every kadai id in the report must exist in the player's mastered dictionary, or the
		// indexer throws KeyNotFoundException.
		foreach (var item in m_FiredKadaisByPlayerInvId[player.inventoryId])
		{
			var kadaiId = item.Key;
			var fire = item.Value.fire;
			var potential = item.Value.potential;

			// Rate is fire as a rounded percentage of potential, so fire 3 of potential 4 gives
			// 75.
			ret.Add
				(
					new KadaiInvokeData()
					{
						Player = player,
						Kadai = masteredKadaiDict[kadaiId],
						Fire = fire,
						Potential = potential,
						Rate = Mathf.RoundToInt(((float)fire / (float)potential) * 100.0f),
					}
				);
		}

		// Sorts by Rate, highest first, within one player only; rows of different players keep the
		// player order.
		ret.Sort((a, b) => { return b.Rate - a.Rate;});

		return ret;
	}

	private void AddKadaiInvokeData(int inventoryId)
	{
		var player = PlayerProxy.instance.GetLocalPlayer(inventoryId);
		// A player with no entry in the report adds no rows.
		if (m_FiredKadaisByPlayerInvId.ContainsKey(inventoryId))
		{
			var add = CreateKadaiInvokeData(player);
			m_InvokeKadais.AddRange(add);
		}
	}

	private void InitKadais(EndComMatchOutDto dto)
	{
		InitmFiredKadaisByPlayerInvId(dto);

		var deck = MatchProxy.instance.GetChosenDeck();
		var startins = DeckProxy.instance.GetStartingPlayerInventoryIds(deck);
		for (int i = 0, imax = startins.Count; i < imax; i++)
		{
			AddKadaiInvokeData(startins[i]);
		}

		var substitutes = DeckProxy.instance.GetSubstitutesPlayers(deck);
		// Substitutes are ordered by ascending position1 of their config players before their rows
		// are added.
		substitutes.Sort((a, b) => {
			var playerA = PlayerProxy.instance.GetPlayerByConfigId(a.id);
			var playerB = PlayerProxy.instance.GetPlayerByConfigId(b.id);
			return playerA.position1 - playerB.position1;
		});

		for (int i = 0, imax = substitutes.Count; i < imax; i++)
		{
			AddKadaiInvokeData(substitutes[i].inventoryId);
		}
	}

	private void InitScrollView(WidgetCommonScrollViewHelper scrollViewHelper)
	{
		WidgetCommonScrollView.Options options = new WidgetCommonScrollView.Options();
		options.WidgetPrefabPath = "Prefabs/SceneUI/SceneChallengeKadaiSelect/ChallengeKadaiSelectLine.prefab";
		options.OnLoadItem = OnLoadItem;
		options.NumItems = m_InvokeKadais.Count;
		WidgetCommonScrollView.Create( scrollViewHelper, options );
	}

	private void OnLoadItem( GameObject go, int itemNumber )
	{
		KadaiInvokeData invokeData = m_InvokeKadais[ itemNumber ];
		Transform obj = go.transform.FindChild( "WidgetChallengeKadaiSelectPlateLong" );
		if( obj != null )
		{
			// Combines the two localized labels with the values; fire 3 at rate 75 ends the text
			// with "3(75%)".
			var invokeDescription =
				LocalizationProxy.instance.GetKey("MatchResult.Ability.InvokeCount") + "(" +
				LocalizationProxy.instance.GetKey("MatchResult.Ability.InvokePercent") + ") " +
				invokeData.Fire + "(" + invokeData.Rate + "%)";

			WidgetKadaiPlayerChallengeSelectLong.InitParam param = new WidgetKadaiPlayerChallengeSelectLong.InitParam()
			{
				playerKadai			= m_InvokeKadais[ itemNumber ].Kadai,
				index				= itemNumber,
				description			= invokeDescription,
				isButtonWidget		= false,
			};

			WidgetKadaiPlayerChallengeSelectLong widget = obj.GetComponent< WidgetKadaiPlayerChallengeSelectLong >();
			widget.Setup( param );
		}
	}

	private void OnBackButtonPressed( object param )
	{
		// Takes the last scene recorded by SceneManager; setting isFinish makes UpdateScene return
		// true so that FinishScene runs.
		this.nextSceneName = SceneManager.instance.PeekLastScene();
		this.isFinish = true;
	}

	protected override bool UpdateScene()
	{
		return this.isFinish;
	}

	protected override void FinishScene()
	{
		SceneManager.instance.ChangeScene(this.nextSceneName, true);
	}
}
