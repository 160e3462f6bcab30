using UnityEngine;
using System.Collections.Generic;
using FOX3api;
using TeamSide = NorroLin.MatchDef.TeamSide;
using Torravan;

namespace NorroLin
{
	/// <summary>
	/// Caches loaded player models per team side and inventory id so they can be reused across
	/// scenes instead of loaded again.
	/// </summary>
	public class PlayerModelManager : SingletonMono<PlayerModelManager>
	{
		/// <summary>
		/// プレイヤーのデータ
		/// </summary>
		private Dictionary<TeamSide, Dictionary<int, JuegoSceneManager.JuegoPlayerLoadInfo>> playerModel = new Dictionary<TeamSide, Dictionary<int, JuegoSceneManager.JuegoPlayerLoadInfo>>();
		/// <summary>
		/// ユニフォームのモード
		/// </summary>
		private Dictionary<TeamSide, PlayerProxy.UniformMode> uniformMode = new Dictionary<TeamSide, PlayerProxy.UniformMode>();
		
		public PlayerModelManager (){}
		
		/// <summary>
		/// 生成
		/// </summary>
		/// <param name="go">ゲームオブジェクト</param>
		/// <returns>クラス</returns>
		public static PlayerModelManager Create(GameObject go)
		{
			// 生成することによってクラスを返却
			var modelManager = go.AddComponent<PlayerModelManager>();
			modelManager.Init();
			return modelManager;
		}
		
		/// <summary>
		/// 初期化
		/// </summary>
		private void Init()
		{
			// Both sides must exist before any Add, Del or Get call, because those index
			// playerModel[teamSide] without checking.
			playerModel[TeamSide.Player] = new Dictionary<int, JuegoSceneManager.JuegoPlayerLoadInfo>();
			playerModel[TeamSide.Opponent] = new Dictionary<int, JuegoSceneManager.JuegoPlayerLoadInfo>();
		}
		
		/// <summary>
		/// プレイヤーを追加する・・何故か複数の項目が存在する。
		/// JuegoSceneManager.JuegoPlayerLoadInfo
		/// これは実在するプレイヤーのサーバから来る情報
		/// </summary>
		/// <param name="teamSide">チーム</param>
		/// <param name="inventoryId">描画位置</param>
		/// <param name="playerLoadInfo">サーバ情報</param>
		public void AddPlayer(TeamSide teamSide, int inventoryId, JuegoSceneManager.JuegoPlayerLoadInfo playerLoadInfo)
		{
			// A duplicate id logs a warning; the new entry replaces the old one and the old
			// object is destroyed.
			if( playerModel[teamSide].ContainsKey(inventoryId) )
			{
				// 登録済みならロギング
				DebugUtils.LogWarning(teamSide + " multi inventory Id:" + inventoryId);
				var oldObject = playerModel[teamSide][inventoryId].playerObject;
				if( oldObject != playerLoadInfo.playerObject )
				{
					GameObjectHelper.Destroy(oldObject);
				}
			}

			// プレイヤー登録
			this.playerModel[teamSide][inventoryId] = playerLoadInfo;
			// モード情報
			this.uniformMode[teamSide] = playerLoadInfo.uniformMode;
		}
		
		/// <summary>
		/// プレイヤーを削除する
		/// </summary>
		/// <param name="teamSide">チーム</param>
		/// <param name="inventoryId">描画位置</param>
		public void DelPlayer(TeamSide teamSide, int inventoryId)
		{
			if( playerModel[teamSide].ContainsKey(inventoryId) )
			{
				var playerLoadInfo = playerModel[teamSide][inventoryId];
				GameObjectHelper.Destroy(playerLoadInfo.playerObject);
				playerModel[teamSide].Remove(inventoryId);
			}
		}

		/// <summary>
		/// 必要無いプレイヤーに対してはゲームオブジェクトを廃棄する・・
		/// プレイヤーが余剰に存在することはありえる為メモリ削減のため
		/// </summary>
		/// <param name="teamSide">チーム</param>
		/// <param name="invIdArray">Invariant identifier array.</param>
		public void DelUnnecessaryPlayer(TeamSide teamSide, int[] invIdArray)
		{
			// The keys are copied first because DelPlayer removes from the same dictionary during
			// the loop.
			int[] playersModelKeys = new int[playerModel[teamSide].Keys.Count];
			playerModel[teamSide].Keys.CopyTo(playersModelKeys, 0);
			for( int i = 0 ; i < playersModelKeys.Length ; i ++ )
			{
				var isDelete = false;
				for( int n = 0 ; n < invIdArray.Length; n ++ )
				{
					if( playersModelKeys[ i ] == invIdArray[ n ] )
					{
						// まだ使用される
						isDelete = true;
						break;
					}
				}
				if( !isDelete )
				{
					// 必要ないため削除する・・モノ持ちすぎだぞ。
					DelPlayer( teamSide, playersModelKeys[ i ] );
				}
			}
		}
		
		/// <summary>
		/// プレイヤーモデルの作成(ここでプロキシからプレイヤーリソースを持ってくる)
		/// </summary>
		/// <param name="player">プレイヤー情報(グローバル情報からき来る)</param>
		/// <param name="captainTeamID">チームID</param>
		/// <param name="teamSide">チーム</param>
		/// <param name="isHighReso">高解像度か否か</param>
		/// <returns>A JuegoSceneManager.JuegoPlayerLoadInfo.</returns>
		private JuegoSceneManager.JuegoPlayerLoadInfo CreatePlayerModel(Player player, int captainTeamID, TeamSide teamSide, PlayerProxy.UniformMode uniformMode, bool isGoalie, bool isHighReso)
		{
			var data = new JuegoSceneManager.JuegoPlayerLoadInfo();
			data.side = MatchDef.GetSide( teamSide );
			data.uniformMode = uniformMode;
			data.playerId = player.id;
			data.inventoryId = player.inventoryId;
			data.isGoalie = isGoalie;

			// リソース取得の為のデータを構造体に詰める
			bool isLocalPlayer = teamSide == TeamSide.Player;
			var model = PlayerProxy.instance.GetPlayerModelData(isLocalPlayer, data.playerId, captainTeamID, data.side, data.isGoalie, data.uniformMode);

			var playerObj = PlayerLoader.LoadPlayerData( model, isHighReso );
			data.playerObject = playerObj;
			data.animator = playerObj.GetComponent<Animator>();
			playerObj.name="Player xxx";
			data.stateName = "default";
			
			return data;
		}
		
		/// <summary>
		/// プレイヤーモデルの取得
		/// </summary>
		/// <param name="teamSide">チーム</param>
		/// <param name="inventoryId">描画位置</param>
		/// <param name="isGoalie">ゴレイロさんかどうか</param>
		/// <param name="captainTeamID">チームID</param>
		public JuegoSceneManager.JuegoPlayerLoadInfo GetPlayerModel(TeamSide teamSide, int inventoryId, bool isGoalie, bool isHighReso, int captainTeamID)
		{
			if( playerModel[teamSide].ContainsKey( inventoryId ) )
			{
				var model = playerModel[teamSide][inventoryId];
				// A cached model is reused only when its goalie flag matches; otherwise a new one
				// is built and replaces the old entry, and the old object is destroyed.
				if( model.isGoalie == isGoalie )
				{
					return model;
				}
			}
			
			// 描画位置から選手データを取得
			var player = GetSubPlayer(teamSide, inventoryId);
			
			// 自分は非同期に情報を取得（ここで指定していない自分の選手（使わないベンチ入りや、リザーブは取得しているはずなので、）
			if( teamSide == TeamSide.Player && 0 <= inventoryId)
			{
				player = PlayerProxy.instance.GetLocalPlayer(inventoryId);
			}
			
			// わからなくなった場合入力
			if( null == player )
			{
				player = new Player();
				player.id = JuegoSceneManager.startPlayerId;
				player.inventoryId = inventoryId;
			}
			
			// プレイヤー生成
			if( null != player )
			{
				// プレイヤーモデルを作成
				var model = CreatePlayerModel(player, captainTeamID, teamSide, this.uniformMode[teamSide], isGoalie, isHighReso);
				// プレイヤー登録
				AddPlayer(teamSide, inventoryId, model);

				// 親を設定
				model.playerObject.transform.SetParent(JuegoSceneManager.instance.juegoPlayersParent);
				// コライダーデータを作る
				PlayerCollision copyer = new PlayerCollision();
				// コライダー情報を収集
				copyer.Init( JuegoSceneManager.instance.playerCollision );
				// プレイヤーにコライダーを積む
				JuegoSceneManager.instance.AttachCollider(model, copyer);
				
				return model;
			}
			else
			{
				// ここに来ることはないかも・・・多分・・
				DebugUtils.Assert(false, "Cant player model !!");
			}
			
			return null;
		}
		
		/// <summary>
		/// 参照することになっている選手の情報（リザーブ）
		/// </summary>
		/// <returns>The player.</returns>
		/// <param name="teamSide">チーム</param>
		/// <param name="inventoryId">イベントリID</param>
		private Player GetSubPlayer(TeamSide teamSide, int inventoryId)
		{
			// Searches the substitute data by inventory id; the first match wins.
			var subPlayerData = MatchWork.instance.subPlayerData[teamSide];
			foreach (KeyValuePair<int, MatchPlayerData> subPlayer in subPlayerData )
			{
				if( inventoryId == subPlayer.Value.player.inventoryId )
				{
					return subPlayer.Value.player;
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// プレイヤーモデルをすべて非表示にする
		/// </summary>
		/// <param name="teamSide">チーム</param>
		private void ResetAllModel(TeamSide teamSide)
		{
			// Models are only hidden, not destroyed, so GetPlayerModel can reuse them later.
			foreach( KeyValuePair<int, JuegoSceneManager.JuegoPlayerLoadInfo> player in playerModel[teamSide] )
			{
				var model = player.Value;
				model.playerObject.name = "Player---";
				model.playerObject.SetActive(false);
			}
		}
		
		/// <summary>
		/// すべてのモデルを非表示にする
		/// </summary>
		public void ResetAllModel()
		{
			ResetAllModel(TeamSide.Player);
			ResetAllModel(TeamSide.Opponent);
		}
		
		/// <summary>
		/// Update
		/// </summary>
		void Update ()
		{
		
		}
	}
}
