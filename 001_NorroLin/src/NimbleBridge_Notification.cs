using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 通知リスナーのコールバック
/// </summary>
/// <param name='name'>
/// 通知名
/// </param>
/// <param name='userData'>
/// 受け取ったデータ
/// </param>
/// <param name='listener'>
/// 通知リスナー
/// </param>
public delegate void NotificationCallback(string name, Dictionary<string, object> userData, NimbleBridge_NotificationListener listener);
