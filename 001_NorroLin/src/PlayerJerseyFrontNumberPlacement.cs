/// <summary>
/// ユニフォーム前配置
/// </summary>
public enum PlayerJerseyFrontNumberPlacement
{
    /// <summary>
    /// OFF is 0, so an unset placement hides the number.
    /// </summary>
    OFF = 0, //表示オフ
    ON = 1 //表示オン
}
