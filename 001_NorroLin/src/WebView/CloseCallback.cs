namespace WebView
{
    /// <summary>
    /// 閉じるコールバック
    /// </summary>
    public delegate void CloseCallback();
}
