/*
 * Drives a full-screen black board that fades in or out over the transition panel. Create adds the
 * component and calls Init, which builds the board and needs TransitionManager's transitionPanel
 * to exist already. StartFade picks a direction and resets alpha. Update then moves alpha by
 * deltaTime times fadeSpeed each frame; at the end it returns to Idle and fires OnFinished. The
 * collider, sized to the board, is enabled whenever the board is shown.
 */
using UnityEngine;

namespace Torravan
{
	/// <summary>
	/// フェードマネージャー.
	/// </summary>
	public class FadeManager : SingletonMono<FadeManager> {
		/// <summary>
		/// Alpha units per second: at 4, a full fade takes 1 / 4 = 0.25 seconds.
		/// </summary>
		public readonly float defaltFadeSpeed = 4;

		/// <summary>
		/// 0 is transparent and 1 is opaque black; Update clamps it back into that range when a
		/// fade ends.
		/// </summary>
		private float alpha;
		private float fadeSpeed;
		public FadeType fadeType { get; private set; }

		private UISprite fadeBoard;
		private BoxCollider boxCollider;
		/// <summary>
		/// Added to both board sizes, giving 960 + 10 = 970 wide and 1280 + 10 = 1290 high.
		/// </summary>
		private readonly int margin = 10;
		private GameObject board;

		/// <summary>
		/// On finished event.
		/// </summary>
		public delegate void OnFinishedCallback( FadeType fadeType );
		public OnFinishedCallback OnFinished = null;

		/// <summary>
		/// フェードの種類.
		/// </summary>
		public enum FadeType
		{
			/// <summary>
			/// フェードイン
			/// </summary>
			In = 0,

			/// <summary>
			/// フェードアウト.
			/// </summary>
			Out,

			/// <summary>
			/// 静止中.
			/// </summary>
			Idle,
		}

		/// <summary>
		/// Create the specified go.
		/// </summary>
		/// <param name="go">Go.</param>
		public static FadeManager Create( GameObject go ) 
		{
			var comp = go.AddComponent<FadeManager>();
			comp.Init();
			return comp;
		}

		public void SetFadeSpeed(float speed)
		{
			fadeSpeed = speed;
		}

		public float GetFadeSpeed()
		{
			return fadeSpeed;
		}

		/// <summary>
		/// 初期化.
		/// </summary>
		private void Init()
		{
			fadeType = FadeType.Idle;
			// The board starts fully opaque but stays hidden until StartFade enables it.
			alpha = 1f;
			SetFadeSpeed(defaltFadeSpeed);
			
			var panelObj = SingletonMono<TransitionManager>.instance.transitionPanel;
			var prefab = BundleResource.Load<GameObject>( "System/Transition/FadeBoard.prefab" );
			board = NGUITools.AddChild(panelObj, prefab);
			
			var board_obj = board;
			board_obj.transform.localPosition = new Vector3(0f, 0f, -500f);
			board_obj.transform.localScale = Vector3.one;
			
			var back_ground = board_obj.transform.FindChild("Background").gameObject;
			fadeBoard = back_ground.GetComponent<UISprite>();
			
			int width = 960 + margin;
			int height = 1280 + margin;
			fadeBoard.SetDimensions(width, height);

			boxCollider = board_obj.GetComponent<BoxCollider>();
			boxCollider.enabled = true;
			boxCollider.size = new Vector3((float)width, (float)height, 0f);

			SetBoardEnable(false);
			
		}

		/// <summary>
		/// The Start.
		/// </summary>
		private void Start () 
		{
		}
		
		/// <summary>
		/// The Update.
		/// </summary>
		private void Update () 
		{
			switch ( fadeType )
			{
			case FadeType.In:
				if ( alpha > 0f )
				{
					// Fading in lowers alpha. When it reaches 0, it clamps there, hides the board,
					// disables the collider and reports In.
					alpha -= Time.deltaTime * fadeSpeed;

					if ( alpha <= 0f )
					{
						boxCollider.enabled = false;
						alpha = 0f;
						fadeType = FadeType.Idle;
						SetBoardEnable(false);
						FinishCallback(FadeType.In);
					}
				}
				break;

			case FadeType.Out:
				if ( alpha < 1f )
				{
					alpha += Time.deltaTime * fadeSpeed;

					// Fading out clamps at 1 and reports Out, but it leaves the board shown and
					// its collider on. The screen stays black until a later fade in or
					// SetBoardEnable(false).
					if ( alpha >= 1f )
					{
						alpha = 1f;
						fadeType = FadeType.Idle;
						FinishCallback(FadeType.Out);
					}
				}
				break;
			}

			// The colour is applied every frame, Idle included, so fadeBoard must be set before
			// the first Update.
			Color fade_color = new Color(0f, 0f, 0f, alpha);
			fadeBoard.color = fade_color;
		}

		private void FinishCallback(FadeType fadeType)
		{
			if ( OnFinished != null )
			{
				OnFinished(fadeType);
			}
		}

		/// <summary>
		/// 終了しているかどうか.
		/// </summary>
		public bool IsFinish()
		{
			// Idle always counts as finished; In and Out count as finished only once alpha has
			// reached their end value.
			switch ( fadeType )
			{
			case FadeType.In:
				if ( alpha <= 0f )
				{
					return true;
				}
				break;
			case FadeType.Out:
				if ( alpha >= 1f )
				{
					return true;
				}
				break;
			case FadeType.Idle:
				return true;
			}

			return false;
		}

		/// <summary>
		/// フェードの開始.
		/// </summary>
		public void StartFade( FadeType fadeType )
		{
			// Passing Idle shows the board without changing alpha or starting any movement.
			this.fadeType = fadeType;
			SetBoardEnable(true);
			
			switch ( fadeType )
			{
			case FadeType.In:
				alpha = 1f;
				break;

			case FadeType.Out:
				alpha = 0f;
				break;
			}
		}

		public void SetBoardEnable(bool flag)
		{
			board.SetActive(flag);
			boxCollider.enabled = flag;
		}
	}
}
