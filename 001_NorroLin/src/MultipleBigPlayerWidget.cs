/*
 * Shows a row of large player cards in prefab children named PlayerItem1 to PlayerItemN, where
 * PlayerItem1 is the front card, and rotates them one step per horizontal swipe. Create
 * instantiates the prefab and copies the options, and Init fills the slots and records their rest
 * positions. After that, CallbackSwipe stores a direction, Update turns it into SlideBigPlayers,
 * and UpdateSlideBigPlayers animates the cards. On the last frame of a slide it renames the slot
 * objects so the names match positions again and loads a new player into the card that rotated to
 * the back. A long tap on the front card, without dragging, opens that player's detail view.
 */
using UnityEngine;

/// <summary>
/// 複数の大プレイヤー表示
/// </summary>
public class MultipleBigPlayerWidget : WidgetItem {
	public struct Options {
		public System.Action<PlayerItemBig> loadedCallback;
		public System.Action<NGUIDetectSwipe.Direction, FOX3api.Player> playerSwippedCallback;
		public FOX3api.Player[] players;
		public int numSlidingPlayers;
		public System.Action<NGUIDetectSwipe.Direction, FOX3api.Player> swipeBeganCallback;
		public bool tapEnabled;
	}

	/// <summary>
	/// Slot i gets panel depth 50 - 2*(i-1), so slots 1..5 get 50, 48, 46, 44, 42 and the front
	/// card draws over the others; the back slot N is raised to 52 once a slide ends or a left
	/// slide begins.
	/// </summary>
	const int BigPlayersDepthTop = 50;
	const int BigPlayersDepthStep = 2;

	/// <summary>
	/// The returned widget still needs Init, and checkSwipe set true, before it reacts to swipes.
	/// </summary>
	public static MultipleBigPlayerWidget Create(GameObject parent, Options options) {
		var prefab = Torravan.BundleResource.Load<GameObject> ("Prefabs/SceneUI/PlayerItem/MultipleBigPlayerWidget.prefab");
		var _gameObject = NGUITools.AddChild (parent, prefab);
		var mp = _gameObject.GetComponent<MultipleBigPlayerWidget> ();

		mp.loadedCallback = options.loadedCallback;
		mp.playerSwippedCallback = options.playerSwippedCallback;
		mp.numSlidingPlayers = options.numSlidingPlayers;
		mp.swipeBeganCallback = options.swipeBeganCallback;
		mp.players = options.players;

		const int MinAmountOfPlayersRequired = 4;

		// Short lists are repeated to twice their length, so three players [A,B,C] become
		// [A,B,C,A,B,C] and numSlidingPlayers becomes Min(5, 6) = 5; one player gives two entries
		// and two slots.
		if (options.players.Length < MinAmountOfPlayersRequired) {
			var playersLargeEnough = new FOX3api.Player[options.players.Length * 2];

			int counter = 0;
			for(int i=0; i<playersLargeEnough.Length; i++) {
				if (counter > options.players.Length - 1) {
					counter = 0;
				}
				playersLargeEnough[i] = options.players[counter];
				counter++;
			}
			mp.players = playersLargeEnough;

			mp.numSlidingPlayers = Mathf.Min (MAX_PLAYER_ITEMS, playersLargeEnough.Length);
		}

		mp.tapEnabled = options.tapEnabled;

		return mp;
	}


	enum BigPlayersSlideMode {
		None,
		Right,
		Left,
	}

	const int MAX_PLAYER_ITEMS = 5;
	const float DELTA_TIME_LIMIT = 1f / 30f;
	const float BIGPLAYERS_SLIDE_SEC = 0.35f;

	/// <summary>
	/// Counts OnBigItemLoaded calls and is lowered by one for each card whose player is replaced
	/// after a slide; IsFinishLoading compares it with numSlidingPlayers.
	/// </summary>
	int numLoadedPlayers  = 0;

	System.Action<PlayerItemBig> loadedCallback;
	System.Action<NGUIDetectSwipe.Direction, FOX3api.Player> swipeBeganCallback;
	System.Action<NGUIDetectSwipe.Direction, FOX3api.Player> playerSwippedCallback;

	FOX3api.Player[] players;

	FOX3api.Player[] bigPlayersRegularPlayers;

	BigPlayersSlideMode bigPlayersSlideMode = BigPlayersSlideMode.None;
	/// <summary>
	/// Rest position of each slot, read from the prefab in Init and indexed by slot number minus
	/// one.
	/// </summary>
	Vector3[] bigPlayersPos;
	float bigPlayersSlideRate;
	/// <summary>
	/// List index the card moved to the back receives after a right slide (nextPlayerIndex) or a
	/// left slide (prevPlayerIndex); both wrap around the list.
	/// </summary>
	int nextPlayerIndex;
	int prevPlayerIndex;
	/// <summary>
	/// Tracks the front player only while swipeBeganCallback is set, because it is updated inside
	/// that check.
	/// </summary>
	int currentPlayerIndex;
	int numSlidingPlayers = 5;

	NGUIDetectSwipe.Direction swipeDir;

	bool tapEnabled;

	// スワイプ用
	[System.NonSerialized]
	public bool checkSwipe;	// スワイプを検出するか
	const float FINAL_RATE = 1f;
	[SerializeField]
	SwipePlayerArea swipePlayerArea;
	[SerializeField]
	float thresholdNotMoveDistance = 10;
	[SerializeField]
	MultipleBigPlayerWidgetLongTap longTap;
	[SerializeField]
	GameObject arrowsParent;
	/// <summary>
	/// Normal accepts a new swipe or long tap; Moving ignores input until the slide finishes.
	/// </summary>
	PlayerSwipeMode playerSwipeMode = PlayerSwipeMode.Normal;

	enum PlayerSwipeMode {
		Init,
		Normal,
		Moving,
	}
	Vector3 swipeMoveDelta;
	/// <summary>
	/// Target position of each slot for the running slide, rebuilt by SlideBigPlayers.
	/// </summary>
	Vector3[] bigPlayersSlideEndPos;
	float bigPlayersSlideSpeed = FINAL_RATE / BIGPLAYERS_SLIDE_SEC;
	
	NGUIDetectSwipe.Direction bigPlayersSlidedir;
	bool isSlidingPlayers = false;
	public bool IsSlidingPlayers {
		get { return isSlidingPlayers; }
	}
	bool isFullyLoaded = false;
	public bool IsFinishLoading {
		get { return isFullyLoaded; }
	}
	
	/// <summary>
	/// Slot N holds the last player in the list, the one before the front player. With six players
	/// and five slots, slots 1-4 show players 0-3 and slot 5 shows player 5, which leaves
	/// nextPlayerIndex = 4 and prevPlayerIndex = 4.
	/// </summary>
	public void Init() {
		bigPlayersRegularPlayers = players;

		numLoadedPlayers = 0;
		bigPlayersSlideMode = BigPlayersSlideMode.None;
		bigPlayersPos = new Vector3[numSlidingPlayers];
		for (int i=1; i<=numSlidingPlayers; i++) {
			int idx = i -1; // i : 1 ~ ,  idx : 0 ~
			if (i == numSlidingPlayers) {
				idx = bigPlayersRegularPlayers.Length - 1;
				prevPlayerIndex = idx - 1;
			} else {
				nextPlayerIndex = idx + 1;
			}
			
			FOX3api.Player player = bigPlayersRegularPlayers[idx];
			if (i == 1) {
				if (playerSwippedCallback != null) {
					playerSwippedCallback(swipeDir, player);
				}
			}
			// All slot lookups here and below go by name, so the PlayerItem1..N names must stay
			// unique and match positions.
			GameObject pib = transform.FindChild ("PlayerItem" + i).gameObject;
			bigPlayersPos[i-1] = pib.transform.localPosition;
			PlayerItemBig pd = PlayerItemBig.Spawn(pib, player, false, new Vector2(0.65f, 0.65f), OnBigItemLoaded);
			pd.gameObject.name = "PlayerItemBig";
			
			UIPanel panel = pib.GetComponent<UIPanel> ();
			// Slot 1 gets depth 50, slot 2 gets 48, and so on.
			panel.depth = BigPlayersDepthTop - BigPlayersDepthStep * (i-1);
			
			// The last two slots, never the front one, start hidden; they fade in only while a
			// slide brings them toward the front.
			if (i > 1 && i >= numSlidingPlayers - 1) {
				panel.alpha = 0;
			}
		}

		// Reports player 0 as the front player before any swipe.
		if (swipeBeganCallback != null) {
			swipeBeganCallback(swipeDir, bigPlayersRegularPlayers[0]);
		}

		SetupSwipeArea();
	}

	/// <summary>
	/// Stops swipe handling and hides the arrow indicators; nothing in the class turns them back
	/// on.
	/// </summary>
	public void SetDontSwipeMode() {
		checkSwipe = false;
		arrowsParent.SetActive (false);
	}

	void SetupSwipeArea() {
		swipePlayerArea.callbackSwipe = CallbackSwipe;
		swipePlayerArea.callbackMove = CallbackMoveOnSwipe;
		swipePlayerArea.checkDirection = NGUIDetectSwipe.CheckDirection.Both;
		swipePlayerArea.dragThreshold = 15f * 0.5f;
	}

	/// <summary>
	/// Only the latest drag delta is kept; Update compares it with thresholdNotMoveDistance to tell
	/// a long tap from a drag and clears it every frame.
	/// </summary>
	void CallbackMoveOnSwipe(Vector3 delta) {
		swipeMoveDelta = delta;
	}

	/// <summary>
	/// Swipes are ignored while disabled or during a slide, so the stored direction cannot change
	/// mid-animation.
	/// </summary>
	void CallbackSwipe (NGUIDetectSwipe.Direction dir, Vector3 delta) {
		if (!checkSwipe) return;	// スワップ検出不許可中はなにもしない
		if (isSlidingPlayers) return;	//プレイヤースライド中はなにもしない

		swipeDir = dir;

		// A vertical swipe counts as horizontal by the sign of delta.x; with delta.x exactly 0 it
		// stays Up or Down, and Update treats that as no slide.
		switch(dir) {
		case NGUIDetectSwipe.Direction.Up:
		case NGUIDetectSwipe.Direction.Down:
			if (delta.x > 0) {
				swipeDir = NGUIDetectSwipe.Direction.Right;
			} else if (delta.x < 0) {
				swipeDir = NGUIDetectSwipe.Direction.Left;
			}
			break;
		}

		if (swipeBeganCallback != null) {
			if (swipeDir == NGUIDetectSwipe.Direction.Left) {
				currentPlayerIndex--;
			} else {
				currentPlayerIndex++;
			}
			if (currentPlayerIndex < 0) {
				currentPlayerIndex = bigPlayersRegularPlayers.Length - 1;
			} else if (currentPlayerIndex >= bigPlayersRegularPlayers.Length) {
				currentPlayerIndex = 0;
			} 

			// The callback receives the raw direction, not the converted one.
			swipeBeganCallback(dir, bigPlayersRegularPlayers[currentPlayerIndex]);
		}
	}
	
	/// <summary>
	/// The slide ends once the rate reaches 1; the last frame snaps the cards, renames them, loads
	/// the new player and resets depth and alpha.
	/// </summary>
	void UpdateSlideBigPlayers() {
		if (!isSlidingPlayers) return;

		bool isSlidingEnd = false;
		var dt = Time.deltaTime;
		// The frame time is capped at 1/30 s, so each frame adds at most about 0.095 to the rate
		// and a slide takes at least 11 frames.
		if (dt > DELTA_TIME_LIMIT) {
			dt = DELTA_TIME_LIMIT;
		}
		bigPlayersSlideRate += dt * bigPlayersSlideSpeed;
		if (bigPlayersSlideRate >= FINAL_RATE) {
			isSlidingEnd = true;
			bigPlayersSlideRate = FINAL_RATE;
		}
		float rate =easeOutExpo(0, 1, bigPlayersSlideRate);
		switch(bigPlayersSlidedir) {
		case NGUIDetectSwipe.Direction.Right:
			if (!isSlidingEnd) {
				// In a right slide slot N stays hidden in place, slot 1 fades out toward the back
				// and slot N-1 fades in as it moves forward.
				for (int i=1; i<numSlidingPlayers + 1; i++) {
					GameObject pib = transform.FindChild ("PlayerItem" + i).gameObject;
					if (i < numSlidingPlayers) {
						Vector3 d = bigPlayersSlideEndPos[i-1] - bigPlayersPos[i-1];
						pib.transform.localPosition = d * rate + bigPlayersPos[i-1];
					}
					
					if (i == 1) {
						pib.GetComponent<UIPanel>().alpha = FINAL_RATE - rate;
					}
					if (i == numSlidingPlayers - 1) {
						pib.GetComponent<UIPanel>().alpha = rate;
					}
				}
			} else {
				bigPlayersSlideMode = BigPlayersSlideMode.None;
				
				isSlidingPlayers = false;
				bigPlayersSlideRate = 0;
				GameObject p1pib = null;
				// Renaming in ascending order frees each name before the next card takes it:
				// PlayerItem1 becomes a temporary name, 2 becomes 1, and so on, and finally the
				// old front card becomes PlayerItemN.
				for (int i=1; i<numSlidingPlayers + 1; i++) {
					GameObject pib = transform.FindChild ("PlayerItem" + i).gameObject;
					pib.transform.localPosition = bigPlayersSlideEndPos[i-1];
					if (i == 1) {
						pib.name = "PlayerItemTMP1to5";
						p1pib = pib;
					}else{
						pib.name = "PlayerItem" + (i-1);
					}
					
					// Original slot N, now PlayerItem(N-1), takes the next player; with six
					// players it takes player 4, and both counters step to 5.
					if (i == numSlidingPlayers) {
						PlayerItemBig pid = pib.transform.FindChild("PlayerItemBig").GetComponent<PlayerItemBig>();
						pid.SetPlayer(bigPlayersRegularPlayers[nextPlayerIndex], false);
						numLoadedPlayers--;
						nextPlayerIndex++;
						prevPlayerIndex++;
						if (nextPlayerIndex >= bigPlayersRegularPlayers.Length) {
							nextPlayerIndex = 0;
							Resources.UnloadUnusedAssets();
						}
						if (prevPlayerIndex >= bigPlayersRegularPlayers.Length) {
							prevPlayerIndex = 0;
						}
					}
				}
				p1pib.name = "PlayerItem" + numSlidingPlayers;
				// After the rename only slots 1..N-2 stay visible; slots N-1 and N are hidden
				// until a slide brings them forward.
				for (int i=1; i<=numSlidingPlayers; i++) {
					GameObject pib = transform.FindChild ("PlayerItem" + i).gameObject;
					UIPanel panel = pib.GetComponent<UIPanel> ();
					if (i == numSlidingPlayers) {
						panel.depth = BigPlayersDepthTop + BigPlayersDepthStep;
					} else {
						panel.depth = BigPlayersDepthTop - BigPlayersDepthStep * (i-1);
					}
					
					if (i == numSlidingPlayers - 2) {
						panel.alpha = 1f;
					}
					if (i >= numSlidingPlayers - 1) {
						panel.alpha = 0f;
					}
					// The new front card's player goes to playerSwippedCallback.
					if (i == 1) {
						if (playerSwippedCallback != null) {
							PlayerItemBig pid = pib.transform.FindChild("PlayerItemBig").GetComponent<PlayerItemBig>();
							playerSwippedCallback(bigPlayersSlidedir, pid.player);
						}
					}
				}
				
			}
			break;
		case NGUIDetectSwipe.Direction.Left:
			if (!isSlidingEnd) {
				for (int i=1; i<numSlidingPlayers+1; i++) {
					GameObject pib = transform.FindChild ("PlayerItem" + i).gameObject;
					// Slot N-1 stays hidden in place while slot N moves to the front above the
					// others and fades in, and slot N-2 fades out as it moves back.
					if (i != numSlidingPlayers - 1) {
						Vector3 d = bigPlayersSlideEndPos[i-1] - bigPlayersPos[i-1];
						pib.transform.localPosition = d * rate + bigPlayersPos[i-1];
					}
					
					if (i == numSlidingPlayers - 2) {
						pib.GetComponent<UIPanel>().alpha = FINAL_RATE - rate;
					}
					if (i == numSlidingPlayers) {
						pib.GetComponent<UIPanel>().alpha = rate;
					}
				}
			} else {
				bigPlayersSlideMode = BigPlayersSlideMode.None;
				isSlidingPlayers = false;
				bigPlayersSlideRate = 0;
				GameObject p5pib = null;
				// Renaming runs from N down so each name is free before the card behind takes it;
				// slot N takes a temporary name and ends as PlayerItem1.
				for (int i=numSlidingPlayers; i >= 1; i--) {
					GameObject pib = transform.FindChild ("PlayerItem" + i).gameObject;
					if (i == numSlidingPlayers) {
						pib.name = "PlayerItemTMP5to1";
						p5pib = pib;
					}else{
						pib.name = "PlayerItem" + (i+1);
					}
				}
				p5pib.name = "PlayerItem1";
				
				for (int i=1; i<=numSlidingPlayers; i++) {
					GameObject pib = transform.FindChild ("PlayerItem" + i).gameObject;
					// Cards snap to the rest position of their new name, so the new slot N returns
					// from its old N-1 place to the back.
					pib.transform.localPosition = bigPlayersPos[i-1];
					UIPanel panel = pib.GetComponent<UIPanel> ();
					if (i == numSlidingPlayers) {
						panel.depth = BigPlayersDepthTop + BigPlayersDepthStep;
					} else {
						panel.depth = BigPlayersDepthTop - BigPlayersDepthStep * (i-1);
					}
					
					if (i >= numSlidingPlayers - 1) {
						panel.alpha = 0;
					} else {
						panel.alpha = 1;
					}
					if (i == numSlidingPlayers) {
						PlayerItemBig pid = pib.transform.FindChild("PlayerItemBig").GetComponent<PlayerItemBig>();
						// The new back card takes the player before the new front one, then both
						// counters step back with wraparound.
						pid.SetPlayer(bigPlayersRegularPlayers[prevPlayerIndex], false);
						
						numLoadedPlayers--;
						nextPlayerIndex--;
						prevPlayerIndex--;
						if (prevPlayerIndex < 0) {
							prevPlayerIndex = bigPlayersRegularPlayers.Length - 1;

							Resources.UnloadUnusedAssets();
						}
						if (nextPlayerIndex < 0) {
							nextPlayerIndex = bigPlayersRegularPlayers.Length - 1;
						}
					}
					
					
					if (i == 1) {
						if (playerSwippedCallback != null) {
							PlayerItemBig pid = pib.transform.FindChild("PlayerItemBig").GetComponent<PlayerItemBig>();
							playerSwippedCallback(bigPlayersSlidedir, pid.player);
						}
					}
				}
				
			}
			break;
		}
	}
	/// <summary>
	/// Only Update calls this, and only in Normal mode when the swipe is horizontal.
	/// </summary>
	void SlideBigPlayers(NGUIDetectSwipe.Direction dir = NGUIDetectSwipe.Direction.Right) {
		// A second call during a slide forces the rate to 1, so the next frame finishes the slide.
		if (isSlidingPlayers) {
			bigPlayersSlideRate = FINAL_RATE;

			return;
		}

		if (!checkSwipe) {
			return;	// スワイプ禁止中はスライドさせない
		}
		
		var soundProxy = Torravan.SingletonMono<SoundProxy>.instance;
		soundProxy.PlaySoundEffect (SoundLabel.SEEvent.Swipe);

		isSlidingPlayers = true;
		bigPlayersSlidedir = dir;
		bigPlayersSlideRate = 0;
		bigPlayersSlideEndPos = new Vector3[numSlidingPlayers];
		switch(dir) {
		case NGUIDetectSwipe.Direction.Right:
			for (int i=1; i<=numSlidingPlayers; i++) {
				GameObject pib = transform.FindChild ("PlayerItem" + i).gameObject;
				if (i==1) {
					bigPlayersSlideEndPos[i-1] = bigPlayersPos[numSlidingPlayers-1];
				} else {
					bigPlayersSlideEndPos[i-1] = bigPlayersPos[i-1-1];
				}
				
				// The back two cards are hidden at the start so only cards moving into view show
				// while the slide runs.
				if (i >= numSlidingPlayers - 1) {
					pib.GetComponent<UIPanel>().alpha = 0f;
				}
			}
			bigPlayersSlideMode = BigPlayersSlideMode.Right;
			break;
		case NGUIDetectSwipe.Direction.Left:
			for (int i=1; i<=numSlidingPlayers; i++) {
				GameObject pib = transform.FindChild ("PlayerItem" + i ).gameObject;
				if (i==numSlidingPlayers) {
					bigPlayersSlideEndPos[i-1] = bigPlayersPos[0];
					UIPanel panel = pib.GetComponent<UIPanel>();
					panel.alpha = 0;
					panel.depth = BigPlayersDepthTop + BigPlayersDepthStep;
				} else {
					bigPlayersSlideEndPos[i-1] = bigPlayersPos[i+1-1];
				}
				
				if (i==numSlidingPlayers - 1) {
					pib.GetComponent<UIPanel>().alpha = 0f;
				}
			}
			bigPlayersSlideMode = BigPlayersSlideMode.Left;
			
			break;
		}
	}
	/// <summary>
	/// Computes start + (end - start) * (1 - 2^(-10*value)); at 0.35 that gives about 0.91 and at 1
	/// about 0.999, which is why the last frame snaps cards to exact positions.
	/// </summary>
	private float easeOutExpo(float start, float end, float value){
		end -= start;
		return end * (-Mathf.Pow(2,-10*value) + 1) + start;
	}

	void OnBigItemLoaded(PlayerItemBig pib) {
		numLoadedPlayers++;
		// Once numLoadedPlayers reaches numSlidingPlayers, each further load also reaches
		// loadedCallback, with the card that just loaded.
		isFullyLoaded = numLoadedPlayers >= numSlidingPlayers;

		if (loadedCallback != null) {
			if (isFullyLoaded) {
				loadedCallback (pib);
			}
		}
	}
	
	/// <summary>
	/// Runs the slide animation first, then checks input gathered by the swipe and long-tap
	/// callbacks since the last frame.
	/// </summary>
	void Update() {
		switch(bigPlayersSlideMode) {
		case BigPlayersSlideMode.None:
			break;
		case BigPlayersSlideMode.Right:
		case BigPlayersSlideMode.Left:
			UpdateSlideBigPlayers();
			break;
		}

		if (checkSwipe) {
			switch(playerSwipeMode) {
			case PlayerSwipeMode.Init:
				break;
			case PlayerSwipeMode.Normal:
				switch(swipeDir) {
				case NGUIDetectSwipe.Direction.Left:
				case NGUIDetectSwipe.Direction.Right:
					SlideBigPlayers (swipeDir);
					playerSwipeMode = PlayerSwipeMode.Moving;
					break;

				default:
					// Opens the front card's detail only after a long tap whose drag stays under
					// thresholdNotMoveDistance (10 by default) and only when tapEnabled is set.
					if (longTap.IsLongTap &&
						swipeMoveDelta.sqrMagnitude < thresholdNotMoveDistance * thresholdNotMoveDistance &&
						tapEnabled
					    )
					{
						var _gameObject = transform.FindChild ("PlayerItem1").gameObject;
						var player = _gameObject.transform.FindChild ("PlayerItemBig").GetComponent<PlayerItemBig> ().player;
						WidgetPlayerListDetail.Create (player);
					}
					break;
				}
				// Input is cleared every Normal frame, so one swipe or long tap is handled at most
				// once.
				swipeMoveDelta = Vector3.zero;
				longTap.IsLongTap = false;
				swipeDir = NGUIDetectSwipe.Direction.None;
				break;
			case PlayerSwipeMode.Moving:
				if (!isSlidingPlayers) {
					playerSwipeMode = PlayerSwipeMode.Normal;
				}
				// Drags and long taps made during a slide are thrown away.
				swipeMoveDelta = Vector3.zero;
				longTap.IsLongTap = false;
				break;
			}
		}
	}
}
