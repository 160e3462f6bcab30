namespace WebView
{
    /// <summary>
    /// ReceivedMessageCallback
    /// </summary>
    public delegate void ReceivedMessageCallback(UniWebViewMessage mes);
}
