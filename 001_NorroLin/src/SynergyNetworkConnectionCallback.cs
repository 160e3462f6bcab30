/// <summary>
/// シナジーネットワーク接続コールバック
/// </summary>
public delegate void SynergyNetworkConnectionCallback(NimbleBridge_SynergyNetworkConnectionHandle handle);
