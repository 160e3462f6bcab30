/*
 * Builds a menu header from a prefab under a given parent and refreshes its labels and gauges
 * every frame from the local user's coins, points, tickets, level, stamina and deck rating.
 * GetHeaderResource instantiates the prefab and records the full widths of the level and stamina
 * gauges, which later updates scale against. Awake wires the global menu button, which
 * ShowInGameObject then enables or disables before re-running the depth adjustment. Update calls
 * UpdateParams, which does nothing while no user is loaded and reads the refill intervals until
 * both are positive. It then derives current stamina and tickets from their last restore time and
 * shows how long until the next point.
 */
using UnityEngine;
using System;
using Torravan;

using FOX3api;
namespace Header
{
	public class MenuHeader : MonoBehaviour
	{
		//显示模式
		public enum PointMode
		{
			/// <summary>
			/// Training and Scout rewrite the point label each update; Medal and Fifa only switch
			/// the icon through SetPointMode and leave the label text as it is.
			/// </summary>
			Training,
			Medal,
			Fifa,
			Scout,
		}

		//モードの名称
		public UILabel ownerLabel;

		//コインの表示
		public UILabel coinLabel;

		//ポイントの表示
		public UISprite pointIcon;		//ポイントのアイコン切り替え
		public UILabel pointLabel;		//ポイントのラベル

		//レベルの表示
		public UILabel levelLabel;
		/// <summary>
		/// Shows the experience still needed for the next level.
		/// </summary>
		public UILabel levelNextLabel;
		/// <summary>
		/// Both level gauge sprites always get the same width, a fraction of levelMaxLength.
		/// </summary>
		public UISprite levelGauge1Sprite;
		public UISprite levelGauge2Sprite;

		//スタミナの表示（時間が）
		public UILabel staminaRemainLabel;
		public UILabel staminaStatusLabelNow;
		public UILabel staminaStatusLabelMax;
		/// <summary>
		/// Active only while stamina is below its maximum and a countdown to the next point is
		/// shown.
		/// </summary>
		public GameObject staminaNextObj;
		public UISprite staminaGauge1Sprite;
		public UISprite staminaGauge2Sprite;

		//チケットの表示
		public UILabel ticketLabel;//チケット残数
		public UILabel ticketMaxLabel;//チケット最大値
		public UILabel ticketRemainLabel;

		//メニューボタン
		public GameObject menuBtnObj = null;

		//ポテンシャルレート
		public UILabel potentialRatingLabel;

		//MAX表示用
		public float staminaMaxLength;
		/// <summary>
		/// Full-scale widths of the stamina and level gauges, taken from the second gauge sprites
		/// when the header is created.
		/// </summary>
		public float levelMaxLength;

		public PointMode pointMode;//TP or Medal or Fifa
		/// <summary>
		/// These counters are recomputed on each update from the server's values plus the time
		/// elapsed since the last restore, and are read through NowTicket and NowStamina.
		/// </summary>
		private int nowTicket;//チケット
		private int nowStamina;//スタミナ
		/// <summary>
		/// Seconds needed to refill one point, from the master database; they stay 0 until the
		/// database is available.
		/// </summary>
		private int recoverOneStamina;//スタミナ
		private int recoverOneTicket;//チケット
		private bool isRecoverIntervalsRead;// both refill intervals read


		//リソースから生成
		private SimpleSpriteButton globalMenuButton = null;

		private WidgetGradeIcon widgetGradeIcon = null;

		public static MenuHeader ShowInGameObject(GameObject go, bool isClonedHeader = false)
		{
			MenuHeader ret;
			if (isClonedHeader)
			{
				ret = MenuHeader.GetHeaderResource(go).GetComponent<MenuHeader>();
			}
			else
			{
				GameObject headerObj = MenuHeader.GetHeaderResource(go);
				ret = headerObj.GetComponent<MenuHeader>();
			}
			ret.globalMenuButton.SetEnable( GlobalMenuDialog.DefaultEnabled(), false );

			//デプスの再調整
			ret.SetNGUISetDepthUIPanel();

			return ret;
		}
		
		private static GameObject GetHeaderResource(GameObject go)
		{
			GameObject prefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/SceneHome/MenuHeader.prefab");
			GameObject headerObj = UnityEngine.Object.Instantiate(prefab, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
			headerObj.transform.parent = go.transform;
			headerObj.transform.localScale = Vector3.one;
			headerObj.transform.localPosition = Vector3.zero;
			headerObj.SetActive(true);
			MenuHeader ret = headerObj.GetComponent<MenuHeader>();
			// The prefab's gauge widths at this point serve as the 100% lengths, before any update
			// changes them.
			ret.staminaMaxLength = ret.staminaGauge2Sprite.width;
			ret.levelMaxLength = ret.levelGauge2Sprite.width;
			return headerObj;
		}

		private void Awake()
		{
			// Forces the refill intervals to be read on the first update that finds a user.
			this.isRecoverIntervalsRead = false;
			this.PrepareObjects();
		}

		#region ウィジェットパラメータ更新

		void Update()
		{
			this.UpdateParams();
		}
		
		public int NowTicket{ get{return this.nowTicket; }	}
		public int NowStamina{ get{return this.nowStamina; }	}

		private string GetSC()
		{
			//コイン
			long coin = UserProxy.instance.GetLocalSoccerCoin();
			String str = string.Format("{0:#,0}", coin);
			return str;
		}
		private string GetTraining()
		{
			int tr = UserProxy.instance.GetLocalTrainingPoints();
			return tr.ToString();
		}
		private string GetTicket()
		{
			//チケット
			int ticket = UserProxy.instance.GetLocalChallengeTickets();
			String str = ticket.ToString();
			return str;
		}
		private string GetScout()
		{
			//スカウトポイント
			int scout = UserProxy.instance.GetLocalScoutPoints();
			String str = string.Format("{0:#,0}", scout);
			return str;
		}

		private void UpdateParams()
		{
			// Without a game work instance or a loaded user the header keeps its previous text.
			if (GameWork.instance == null)
			{
				return;
			}
			if (GameWork.instance.foxUser == null)
			{
				return;
			}
			FoxUser foxUser = GameWork.instance.foxUser;

			//共通パラメータの取得
			if (!this.isRecoverIntervalsRead)
			{
				// The refill intervals are read on each update that finds a user until both are
				// known, and are not reloaded after that. A missing master database gives 0.
				this.recoverOneStamina = this.GetSecondsToRecoverOneStamina();
				this.recoverOneTicket = this.GetSecondsToRecoverOneTiekct();
				this.isRecoverIntervalsRead = this.recoverOneStamina > 0 && this.recoverOneTicket > 0;
			}

			//チケット
			this.ticketLabel.text = this.GetTicket();

			//コインを表示
			this.coinLabel.text = this.GetSC();

			//応援ポイント
			this.SetPointMode(this.pointMode);
			// SetPointMode has just re-applied the icon for the current mode; only Training and
			// Scout have a value to print.
			switch (this.pointMode)
			{
				case PointMode.Training:
					this.pointLabel.text = this.GetTraining();
					break;
				case PointMode.Scout:
					//スカウトポイント表示に変更
					this.pointLabel.text = this.GetScout();
					break;
				default:
					break;
			}

			//レベル
			if (foxUser.level > 0)
			{
				// CalcLevelString also computes the stamina display, so while the level is 0
				// stamina is not refreshed either.
				this.CalcLevelString();
			}
			//残り時間
			this.CalcTicketString();

			// Shows the potential rating of the deck currently chosen for matches.
			FOX3api.Deck deck = DeckProxy.instance.GetLocalDeck(MatchProxy.instance.ChosenDeckId);
			int potentialRating = DeckProxy.instance.GetDeckPotentialRating(deck);
			this.potentialRatingLabel.text = potentialRating.ToString();

		}

		/// <summary>
		/// Fills the level text and gauge from experience, then the stamina counter, gauge and
		/// countdown from stamina status and the refill interval.
		/// </summary>
		public void CalcLevelString()
		{
			//経験値
			FoxUser user = GameWork.instance.foxUser;
			
			//レベル
			this.levelLabel.text = user.level.ToString();
			
			//NEXTバー
			int exp = UserProxy.instance.CalcRequirementExp(user.level);
			int hig = UserProxy.instance.CalcCurrentExpOnTheLevel(user.level, user.experience);
			// A non-positive requirement becomes 1 with 0 progress, so the gauge is empty and the
			// next label shows 1 instead of dividing by zero.
			if(exp <= 0)
			{
				exp = 1;
				hig = 0;
			}
			// Example: requirement 200 and progress 50 give per 0.25, next label 150 and a gauge a
			// quarter of levelMaxLength wide.
			float per = (float)hig / (float)exp;
			int ne = exp - hig;
			if (ne < 0)
			{
				ne = 0;
			}
			this.levelNextLabel.text = ne.ToString();
			this.levelGauge1Sprite.width = (int)(this.levelMaxLength * per);
			this.levelGauge2Sprite.width = this.levelGauge1Sprite.width;

			//スタミナ
			string i18Time = LocalizationProxy.instance.GetKey("Header.EnergyMax");
			bool isRecovering = false;
			if (user.status != null && user.status.stamina != null)
			{
				//スタミナ更新
				nowStamina = user.status.stamina.currentValue;
				int maxStamina = user.status.stamina.maxValue;
				int lack = maxStamina - nowStamina;
				long now = HttpSendRequest.GetCurrentTime();
				// Milliseconds from the last restore until full. Example: max 10, current 7 and
				// 300 s per point give 900,000 ms.
				long fullTime = lack * recoverOneStamina * 1000L;
				long restoreTime = user.status.stamina.lastRestoreTime;
				long fullAt = restoreTime + fullTime;
				//残り時間計算
				if (now >= fullAt)
				{
					nowStamina = maxStamina;
				}
				else
				{
					// Continuing the example, 700 s after the restore gives 700 / 300 = 2 points
					// recovered, so stamina shows 9.
					int elapsedSec = (int)((now - restoreTime) / 1000L);
					int recovered = elapsedSec / recoverOneStamina;
					int baseStamina = nowStamina;
					nowStamina += recovered;
					if (nowStamina >= maxStamina)
					{
						nowStamina = maxStamina;
					}
					else
					{
						int nextStamina = nowStamina + 1;
						if (nextStamina > maxStamina)
						{
							nextStamina = maxStamina;
						}
						// The next point arrives (nextStamina - baseStamina) intervals after the
						// restore: (10 - 7) × 300 s = 900 s, so 200 s remain.
						long nextAt = restoreTime + (nextStamina - baseStamina) * recoverOneStamina * 1000L;
						//残りの秒数
						int remainSec = (int)((nextAt - now) / 1000L);
						// Splits the remaining seconds into hours, minutes and seconds; 200 s
						// gives 0 h, 3 min, 20 s.
						int hour = remainSec / 3600;
						int min = (remainSec - hour * 3600) / 60;
						int sec = remainSec - hour * 3600 - min * 60;
						// The hour-based format is used only when at least an hour remains;
						// otherwise the minute and second format is used.
						if (hour > 0)
						{
							string i18Format = LocalizationProxy.instance.GetKey("Header.StaminaRemainHMMSS");
							i18Time = String.Format(i18Format, hour, min, sec);
						}
						else
						{
							string i18Format = LocalizationProxy.instance.GetKey("Header.StaminaRemainMSS");
							i18Time = String.Format(i18Format, min, sec);
						}
						isRecovering = true;
					}
				}
				this.staminaNextObj.SetActive(isRecovering);
				this.staminaRemainLabel.text = i18Time;
				this.staminaStatusLabelNow.text = nowStamina.ToString();
				this.staminaStatusLabelMax.text = maxStamina.ToString();
				// The gauge stays empty when the maximum is 0.
				float staminaPer = 0;
				if (maxStamina > 0)
				{
					staminaPer = (float)nowStamina / (float)maxStamina;
				}
				this.staminaGauge1Sprite.width = (int)(this.staminaMaxLength * staminaPer);
				this.staminaGauge2Sprite.width = this.staminaGauge1Sprite.width;
			}
		}
		/// <summary>
		/// Applies the stamina calculation to challenge tickets, with the same time units, the same
		/// stamina format keys and the same full-state text, but without a countdown object to
		/// toggle.
		/// </summary>
		public void CalcTicketString()
		{
			FoxUser user = GameWork.instance.foxUser;

			string i18Time = LocalizationProxy.instance.GetKey("Header.EnergyMax");

			if (user.status != null && user.status.challengeTickets != null)
			{
				//チケット更新
				nowTicket = user.status.challengeTickets.currentValue;
				int max = user.status.challengeTickets.maxValue;
				int dif = max - nowTicket;
				long now = HttpSendRequest.GetCurrentTime();
				// Milliseconds from the ticket's last restore until the count reaches its maximum.
				long use = dif * recoverOneTicket * 1000L;
				long dt = user.status.challengeTickets.lastRestoreTime;
				long max2 = dt + use;
				//残り時間計算
				if (now >= max2)
				{
					nowTicket = max;
				}
				else
				{
					long ti = now - dt;
					int seco = (int)(ti / 1000);

					// Whole tickets recovered since the restore, added to the server's count and
					// capped at the maximum.
					int rem = seco / recoverOneTicket;
					
					int now2 = nowTicket;
					nowTicket += rem;
					if (nowTicket >= max)
					{
						nowTicket = max;
					}
					else
					{
						int nn = nowTicket + 1;
						if (nn > max)
						{
							nn = max;
						}
						int nnn = nn - now2;
						// Time of the next ticket, counted in whole intervals from the restore and
						// starting from the server's count.
						long nnnn = nnn * recoverOneTicket * 1000L;
						long aft = dt + nnnn;
						//残りの秒数
						int afts = (int)((aft - now) / 1000);
						int hour = afts / 3600;
						int min = (afts - hour * 3600) / 60;
						int sec = afts - hour * 3600 - min * 60;
						if (hour > 0)
						{
							string i18Format = LocalizationProxy.instance.GetKey("Header.StaminaRemainHMMSS");
							i18Time = String.Format(i18Format, hour, min, sec);
						}
						else
						{
							string i18Format = LocalizationProxy.instance.GetKey("Header.StaminaRemainMSS");
							i18Time = String.Format(i18Format, min, sec);
						}
					}
				}
				this.ticketRemainLabel.text = i18Time;
				this.ticketLabel.text = nowTicket.ToString();
				this.ticketMaxLabel.text = max.ToString();
			}
		}
		/// <summary>
		/// Returns 0 while the master database is not loaded, which keeps UpdateParams re-reading
		/// the intervals.
		/// </summary>
		private int GetSecondsToRecoverOneTiekct()
		{
			ServerMasterDatabase master = ServerMasterData.GetDatabase();
			if (master == null)
			{
				return 0;
			}
			return master.ConfigGame.configChallengeTickets.secondsToRecoverOneTicket;
		}

		private int GetSecondsToRecoverOneStamina()
		{
			ServerMasterDatabase master = ServerMasterData.GetDatabase();
			if (master == null)
			{
				return 0;
			}
			return master.ConfigGame.configStamina.secondsToRecoverOneStamina;
		}
		#endregion

		#region 値からのビジュアリティ変更
		/// <summary>
		/// Training uses the training-point icon and every other mode the same second icon; an
		/// unlisted value changes neither the icon nor the stored mode.
		/// </summary>
		public void SetPointMode(PointMode _pointMode)
		{
			switch (_pointMode)
			{
				case PointMode.Training:
					{
						this.pointIcon.spriteName = "Header_TpIcon";
						this.pointMode = _pointMode;
					}
					break;
				case PointMode.Medal:
				case PointMode.Fifa:
				case PointMode.Scout:
					{
						this.pointIcon.spriteName = "Header_SpIcon";
						this.pointMode = _pointMode;
					}
					break;

				default:
					break;
			}
		}
		#endregion

		#region 初期化

		private void PrepareObjects()
		{
			// Attaches a sprite button to menuBtnObj so that clicking it opens the global menu.
			this.globalMenuButton = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(this.menuBtnObj, this.OnClickGlobalMenuButton, null);
		}

		#endregion

		#region イベントハンドル

		private void OnClickGlobalMenuButton(object param)
		{
			// The dialog is created under this header's object.
			GlobalMenuDialog.Create(this.gameObject);
		}

		#endregion

		// public 関数

		/// <summary>
		/// ボタンを押下できるかどうかを変更します
		/// </summary>
		public void GlobalMenuButtonSetEnable( bool enabled )
		{
			this.globalMenuButton.SetEnable( enabled, false );
		}

		public void SetNGUISetDepthUIPanel()
		{
			//デプスの再調整
			NGUISetDepthUIPanel setDepthComponent = this.GetComponent<NGUISetDepthUIPanel>();
			if(setDepthComponent != null)
			{
				setDepthComponent.SetDepth();
			}
		}

		/// <summary>
		/// Without a UIPanel on this object this does nothing, and GetDepth then reports 0.
		/// </summary>
		public void SetDepth(int _depth)
		{
			UIPanel panel = this.GetComponent<UIPanel>();
			if(panel != null)
			{
				panel.depth = _depth;
			}
		}

		public int GetDepth ()
		{
			UIPanel panel = this.GetComponent<UIPanel>();
			if( panel == null )
			{
				return 0;
			}
			else
			{
				return panel.depth;
			}
		}

		public UIWidget GetTicketArea()
		{
			// Looks the ticket bar up by its path in the prefab hierarchy.
			return this.transform.FindChild("MenuTopAnchor/Top/ticket/BaseBar01").GetComponent<UIWidget>();
		}
	}
}
