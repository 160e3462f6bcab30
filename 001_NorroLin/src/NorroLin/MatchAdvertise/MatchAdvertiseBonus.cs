using FOX3api;

namespace NorroLin.MatchAdvertise
{
/// <summary>
/// アドバタイズにかかるパラメータボーナス
/// </summary>
public class MatchAdvertiseBonus
{
	/// <summary>
	/// ボーナスの種類
	/// </summary>
	public MatchAdvertiseBonusTypes BonusType;

	/// <summary>
	/// パラメータ
	/// </summary>
	public ConfigPlayerPrimaryParameter PlayerPrimaryParameter;

	/// <summary>
	/// パラメータ値種別
	/// </summary>
	public ConfigPlayerParameterValueType PlayerParameterValueType;

	/// <summary>
	/// 参照しているパラメータのボーナス値
	/// </summary>
	public int BonusValue;

    /// <summary>
    /// 表示用ボーナス値
    /// </summary>
    public int BonusTextValue;
}

/// <summary>
/// アドバタイズにかかるパラメータボーナス ( 戦術 )
/// </summary>
public class MatchAdvertiseTacticBonus : MatchAdvertiseBonus
{
    /// <summary>
    /// 戦術
    /// </summary>
    public ConfigTactic Tactic;
}

/// <summary>
/// アドバタイズにかかるパラメータボーナス ( クラブ )
/// </summary>
public class MatchAdvertiseClubBonus : MatchAdvertiseBonus
{
    /// <summary>
    /// クラブID
    /// </summary>
    public int ClubId;

    /// <summary>
    /// 選択した人数
    /// </summary>
    public int PlayersCount;
}

/// <summary>
/// アドバタイズにかかるパラメータボーナス ( 限定ガチャ )
/// </summary>
public class MatchAdvertiseLimitedBonus : MatchAdvertiseBonus
{
}

/// <summary>
/// アドバタイズにかかるパラメータボーナス ( イベント )
/// </summary>
public class MatchAdvertiseWorldBonus : MatchAdvertiseBonus
{
}

/// <summary>
/// アドバタイズにかかなパラメータボーナス ( 限定イベント )
/// </summary>
public class MatchAdvertiseWorldLimitedBonus : MatchAdvertiseBonus
{
}

/// <summary>
/// アドバタイズにかかなパラメータボーナス ( 団体課題 )
/// </summary>
public class MatchAdvertiseGroupKadaiBonus : MatchAdvertiseBonus
{
    /// <summary>
    /// 団体課題
    /// </summary>
    public ConfigKadaiItem KadaiItem;
}
}
