/// <summary>
/// WebViewの向きを指定する
/// </summary>
public enum UniWebViewOrientation
{
    /// <summary>
    /// Portrait is 0, so an unset orientation means portrait.
    /// </summary>
    Portrait, //縦表示
    LandScape //横表示
}
