/*
 * Draws the bracket connector between the two users of a pair, as a fixed set of lines plus an
 * overlay set that animates the winner's path. Create hides the overlay. SetPairHeight places the
 * top and bottom stubs and sizes the vertical line from the pair spacing. Animate copies those
 * sizes into the overlay and grows each piece in turn with iTween, so SetPairHeight must run
 * first.
 */
using UnityEngine;

namespace PvpLeague
{
	/// <summary>
	/// ユーザ間のライン
	/// </summary>
	public class WidgetPvpLeagueTournamentLine : MonoBehaviour
	{
		/// <summary>
		/// Seconds per scale tween; Animate raises the delay by one for each segment, so with 1
		/// second the three segments play back to back.
		/// </summary>
		private const float Duration = 1f;

		[SerializeField, Header("ユーザ間のライン")]
		private UISprite m_PlayerTopLine;		//ユーザの上側のライン
		[SerializeField]
		private UISprite m_PlayerHeightLine;	//ユーザ同士の縦側のライン
		[SerializeField]
		private UISprite m_PlayerBottomLine;	//ユーザの下側のライン
		[SerializeField]
		private UISprite m_WinnerLine;			//勝った方から横に伸びるライン

		[SerializeField, Header("アニメーション用")]
		private Transform m_AnimationLines;
		[SerializeField]
		private UISprite m_PlayerTopAnimationLine;		//ユーザの上側のライン
		[SerializeField]
		private UISprite m_PlayerHeightAnimationLine;	//ユーザ同士の縦側のライン
		[SerializeField]
		private UISprite m_PlayerBottomAnimationLine;	//ユーザの下側のライン
		[SerializeField]
		private UISprite m_WinnerAnimationLine;			//勝った方から横に伸びるライン

		public static WidgetPvpLeagueTournamentLine Create(GameObject parent, GameObject prefab)
		{
			GameObject obj = NGUITools.AddChild(parent, prefab);
			WidgetPvpLeagueTournamentLine line = obj.GetComponent<WidgetPvpLeagueTournamentLine>();
			line.Init();
			return line;
		}
		
		private void Init()
		{
			m_AnimationLines.gameObject.SetActive(false);
		}

		void Reset()
		{
			Transform root = transform;
			Transform lines = root.FindChild("Lines");
			m_PlayerTopLine = lines.FindChild("PlayerTopLine").GetComponent<UISprite>();
			m_PlayerHeightLine = lines.FindChild("PlayerHeightLine").GetComponent<UISprite>();
			m_PlayerBottomLine = lines.FindChild("PlayerBottomLine").GetComponent<UISprite>();
			m_WinnerLine = lines.FindChild("WinnerLine").GetComponent<UISprite>();

			m_AnimationLines = root.FindChild("AnimationLines");
			m_PlayerTopAnimationLine = m_AnimationLines.FindChild("PlayerTopLine").GetComponent<UISprite>();
			m_PlayerHeightAnimationLine = m_AnimationLines.FindChild("PlayerHeightLine").GetComponent<UISprite>();
			m_PlayerBottomAnimationLine = m_AnimationLines.FindChild("PlayerBottomLine").GetComponent<UISprite>();
			m_WinnerAnimationLine = m_AnimationLines.FindChild("WinnerLine").GetComponent<UISprite>();
		}

		/// <summary>
		/// ユーザ同士の距離から縦の線を設定する
		/// </summary>
		/// <param name="height">対戦相手との距離.</param>
		public void SetPairHeight(int height)
		{
			// The vertical segment spans the pair distance through its width, and its height is
			// used as the line thickness. For example, height 200 with thickness 4 puts the top
			// stub at y 100 and the bottom stub at y -100. Each stub is shifted left by its own
			// width minus 2.
			float lineHalfSize = m_PlayerHeightLine.height / 2f;
			float halfHeight = height / 2f;

			m_PlayerTopLine.transform.localPosition = new Vector3( -m_PlayerTopLine.width + lineHalfSize, halfHeight, 0);
			m_PlayerBottomLine.transform.localPosition = new Vector3( -m_PlayerBottomLine.width + lineHalfSize, -halfHeight, 0);

			m_PlayerHeightLine.width = height;
		}

		/// <summary>
		/// アニメーションを表示する
		/// </summary>
		/// <param name="isUser1Win">上側のユーザが勝っていたらtrue.</param>
		public void Animate(bool isUser1Win)
		{
			m_PlayerTopAnimationLine.gameObject.SetActive(isUser1Win);
			m_PlayerBottomAnimationLine.gameObject.SetActive(!isUser1Win);
			m_AnimationLines.gameObject.SetActive(true);

			//勝ったユーザの横線が行う処理
			UISprite winLine = isUser1Win ? m_PlayerTopLine : m_PlayerBottomLine;
			UISprite winAnimationLine = isUser1Win ? m_PlayerTopAnimationLine : m_PlayerBottomAnimationLine;
			winAnimationLine.width = winLine.width;
			winAnimationLine.transform.localPosition = winLine.transform.localPosition;
			// Only the winner's overlay stub is shown. It copies the fixed stub's width and
			// position and starts at x scale zero, so the tween grows it from nothing.
			winAnimationLine.transform.localScale = new Vector3(0, 1, 1); //大きさを0にする

			//縦線の横軸middleと勝者ライン開始地点の縦軸middleをそろえる
			float winnerAnimationHalfSize = m_WinnerAnimationLine.height / 2f;
			// Example with a vertical width of 200 and a winner line thickness of 4: the overlay's
			// vertical piece gets width 100. Its y is 98 for a top winner or -98 for a bottom
			// winner. The pivot, Right or Left, sets which side of that position the half length
			// lies on.
			float measureHalfSize = m_PlayerHeightLine.width / 2f;
			UIWidget.Pivot pivot = isUser1Win ? UIWidget.Pivot.Right : UIWidget.Pivot.Left;
			float y = isUser1Win ? measureHalfSize - winnerAnimationHalfSize : -measureHalfSize + winnerAnimationHalfSize;
			m_PlayerHeightAnimationLine.pivot = pivot;
			// Integer division rounds down, e.g. a width of 201 gives 100.
			m_PlayerHeightAnimationLine.width = (int)m_PlayerHeightLine.width / 2;
			m_PlayerHeightAnimationLine.transform.localPosition = new Vector3(0, y, 0);
			m_PlayerHeightAnimationLine.transform.localScale = new Vector3(0, 1, 1); //大きさを0にする
			
			m_WinnerAnimationLine.width = m_WinnerLine.width;
			m_WinnerAnimationLine.transform.localScale = new Vector3(0, 1, 1); //大きさを0にして隠しておく

			//処理を一列に並べて交差の交通整理をする
			//処理順序:横線 → 縦線 → 勝者線
			float delay = 0;
			ScaleTo(winAnimationLine.gameObject, delay);
			++delay;
			ScaleTo(m_PlayerHeightAnimationLine.gameObject, delay);
			++delay;
			ScaleTo(m_WinnerAnimationLine.gameObject, delay);
		}

		/// <summary>
		/// アニメーション再生
		/// </summary>
		/// <param name="target">Target.</param>
		/// <param name="delay">Delay.</param>
		private void ScaleTo(GameObject target, float delay)
		{
			// Scales the target from the zero x scale set in Animate back to one, linearly over
			// Duration, after the given delay.
			iTween.ScaleTo(target, iTween.Hash("scale", Vector3.one, "time", Duration, "delay", delay, "easetype", iTween.EaseType.linear));
		}
	}
}
