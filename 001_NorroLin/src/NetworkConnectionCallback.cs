/// <summary>
/// ネットワーク接続コールバック
/// </summary>
public delegate void NetworkConnectionCallback(NimbleBridge_NetworkConnectionHandle handle);
