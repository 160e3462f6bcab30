/// <summary>
/// PlayerItemに関係したEnum群を集めたクラス.
/// </summary>
public static class PlayerItemEnums
{
	/// <summary>
	/// スペシャルアイコン画像リスト。
	/// UIに用意された画像を使用する場合に、キーとして使用
	/// </summary>
	public enum SpecialIconImages
	{
		/// <summary>
		/// Members take implicit values from declaration order, so inserting one renumbers every
		/// later member.
		/// </summary>
		Captain,
		Checked,
		PositionBad,
		PositionBest,
		PositionBetter,
		AlertHaveKadai,
		Favorite,
		LevelMax,
		LevelUp,
		MoM,
		SameNamePlayer,
		SamePlayer,
		Score,
		KadaiMaster,
		KadaiNew,
		KadaiUp,
		MatchIn,
		MatchOut,
		New,
		PositionLock,
		StatusAwake,
		StatusEvolute,
		StatusInTeam,
		StatusReplaced,
		StatusSelected,
		StatusTrain,
		StatusChallenge,
		PlayerShadow,//shadow
		PlayerIconLine,//playerLine
	}
	
	/// <summary>
	/// ボーナスステータス
	/// </summary>
	public enum BonusStatus
	{
		/// <summary>
		/// DISABLED is 0, so a default-initialised PlayerItemSpecialIconSetup starts with no bonus.
		/// </summary>
		DISABLED = 0,
		TEAM = 1,
		NATIONAL = 2,
		LEAGUE = 3,
		LIMITED = 4,
	}
	/// <summary>
	/// ブーストステータス
	/// (本来は欄外のステータスだったが、アイコンのステータスと同様に表示するために実装)
	/// </summary>
	public enum BoostStatus
	{
		/// <summary>
		/// DISABLED is 0, which is what a new setup struct holds.
		/// </summary>
		DISABLED = 0,
		ENABLED = 1,
	}
	/// <summary>
	/// リミテッドステータス
	/// </summary>
	public enum LimitedStatus
	{
		/// <summary>
		/// DISABLED is 0, so an unset field means not limited.
		/// </summary>
		DISABLED = 0,
		/// <summary>
		/// リミテッド選手である
		/// </summary>
		ENABLED = 1,
	}

	/// <summary>
	/// 選手背景の表示タイプ
	/// </summary>
	public enum BackgroundTypes
	{
		/// <summary>
		/// DEFAULT is 0, the value a fresh setup struct carries.
		/// </summary>
		DEFAULT = 0,
		RED = 1,
		BLUE = 2,
		GREEN = 3,
	}
	
	/// <summary>
	/// カラーベルトタイプ.
	/// カラーベルトではない場合はStar表示.
	/// </summary>
	public enum ColorBeltType
	{
		/// <summary>
		/// WORLD is 0, so an unset ColorBeltType reads as WORLD.
		/// </summary>
		WORLD = 0,
		CLUB = 1,
	}
	
}

/// <summary>
/// プレイヤーアイコンの特殊表示を管理している構造体
/// </summary>
public struct PlayerItemSpecialIconSetup
{
	/// <summary>
	/// 特殊表示：カドがMASTER状態
	/// </summary>
	public bool isKadaiMaster;
	/// <summary>
	/// 特殊表示：カドがNEW状態
	/// </summary>
	public bool isKadaiNew;
	/// <summary>
	/// 特殊表示：カドがUP状態
	/// </summary>
	public bool isKadaiUp;
	/// <summary>
	/// 特殊表示：選手がIN状態
	/// </summary>
	public bool isMatchIn;
	/// <summary>
	/// 特殊表示：選手にOUT状態
	/// </summary>
	public bool isMatchOut;
	/// <summary>
	/// 特殊表示：選手がNEW状態
	/// </summary>
	public bool isNew;
	/// <summary>
	/// 特殊表示：ポジションが固定されている
	/// </summary>
	public bool isPositionLock;
	/// <summary>
	/// 特殊表示：選手が特訓済み
	/// </summary>
	public bool isStatusAwake;
	/// <summary>
	/// 特殊表示：選手が進化済み
	/// </summary>
	public bool isStatusEvolve;
	/// <summary>
	/// 特殊表示：(バトルスカウトで選ばれた選手が選択中でない時に、選手IDタグをつけるため.状態としてはSelectと同様)
	/// </summary>
	public bool isStatusInTeam;
	/// <summary>
	/// 特殊表示：選手がチャレンジ中である
	/// </summary>
	public bool isStatusChallenge;
	/// <summary>
	/// 特殊表示：控え選手である
	/// </summary>
	public bool isStatusReplaced;
	/// <summary>
	/// 特殊表示：選手が選択中である
	/// </summary>
	public bool isStatusSelected;
	/// <summary>
	/// 特殊表示：選手が特訓中である
	/// </summary>
	public bool isStatusTrain;
	/// <summary>
	/// ジュエル.選手がカドを持っている
	/// </summary>
	public bool hasKadai;
	/// <summary>
	/// ジュエル. 選手名が被っている
	/// </summary>
	public bool isSameName;
	/// <summary>
	/// ジュエル.選手が同じ選手である
	/// </summary>
	public bool isSamePlayer;
	/// <summary>
	/// アイコンの丸部分にシャドウを表示する
	/// </summary>
	public bool isPlayerShadow;
	
	/// <summary>
	/// 一般表示：選手背景の表示タイプ.他の表示と被っても表示可能.
	/// </summary>
	public PlayerItemEnums.BackgroundTypes backgroundType;

	/// <summary>
	/// 一般表示：スタミナ残量表示フラグ.他の表示と被っても表示可能.
	/// </summary>
	public bool isVisibleStamina;
	/// <summary>
	/// 一般表示：スタミナ、ゲージ割合表示.isVisibleStamina==trueの場合のみ.
	/// 0-100の整数で、値範囲.
	/// </summary>
	public int staminaPercentage; // 0-100
	
	/// <summary>
	/// ブーストステータス：(本来は欄外のステータスだったが、アイコンのステータスと同様に表示するために実装)
	/// </summary>
	public PlayerItemEnums.BoostStatus boostStatus;
	/// <summary>
	/// ボーナスステータス
	/// </summary>
	public PlayerItemEnums.BonusStatus bonusStatus;
	/// <summary>
	/// リミテッドステータス
	/// </summary>
	public PlayerItemEnums.LimitedStatus limitedStatus;
}
