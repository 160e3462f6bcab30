/// <summary>
/// シナジーリクエスト生成コールバック
/// </summary>
public delegate void SynergyRequestPreparingCallback(NimbleBridge_SynergyRequest request);
