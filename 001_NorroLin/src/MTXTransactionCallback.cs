/// <summary>
/// MTXトランザクションコールバック
/// </summary>
public delegate void MTXTransactionCallback(NimbleBridge_MTXTransaction transaction);
