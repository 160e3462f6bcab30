using System;

/// <summary>
/// NimbleBridge用マップ構造体
/// </summary>
internal struct NimbleBridge_Map
{
	// マップエントリー数	
	public int length;
	
	// キーへのポインタ
	public IntPtr keys;
	
	// 要素へのポインタ
	public IntPtr values;
}
