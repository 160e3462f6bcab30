/*
 * Holds the Inspector-assigned references of the training select screen (match and training
 * buttons, header gauge, schedule, roads, special icon slots, tutorial areas, shuffle button) and
 * has no behavior of its own.
 */
using UnityEngine;

public class ParamsChallengeTrainingSelect : MonoBehaviour
{
	public GameObject MatchObj;					// 試合を選択したときのボタン
	public GameObject TrainingObj;				// 特訓を選択したときのボタン
	public ChallengeHeaderGauge headerGauge;	// チャレンジ情報ゲージ全般管理
	public GameObject ScheduleObj;				// 特訓を選択したときのスケジュール一覧全般
	public GameObject SP_BtnObj;				// 特訓を選択しなかったときのボタン群
	public GameObject roadTopObj;				// ロードの最上位
	public GameObject[] roadObjs;				// ロード
	public int	roadOneWidth;					// ロード一本の幅
	public GameObject[] specialIcon1Objs;		// 右下
	public GameObject[] specialIcon2Objs;		// 中央
	public GameObject[] specialIcon3Objs;		// 左下
	public GameObject[] specialIconMatchMoveObjs;	// スペシャルアイコン(本日のスペシャル表示用の移動用)
	public GameObject[] specialIconMatchDispObjs;	// スペシャルアイコン(本日のスペシャル表示用の表示用)
	public GameObject topObj;					// 本選択画面のトップオブジェクト(この下にポップアップ窓等を格納する)
	public UIWidget tutorialBoxArea1;			// チュートリアル用
	public UIWidget tutorialBoxArea2;			// チュートリアル用
	public UIWidget tutorialSelectPlate1;		// チュートリアル用
	public UIWidget tutorialSelectPlate2;		// チュートリアル用
	public GameObject ShuffleButtonObj;         // シャッフルボタン
	/// <summary>
	/// Animation controller for this screen; like the other fields it is set in the Inspector.
	/// </summary>
	public UIAnimChallengeToday animCtrlToday;
}
