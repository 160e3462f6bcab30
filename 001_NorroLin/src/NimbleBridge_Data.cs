using System;

/// <summary>
/// NimbleBridge用バイナリデータ構造体
/// </summary>
internal struct NimbleBridge_Data
{
	/// バイナリ長
	public int length;
	
	/// バイナリへのポインタ
	public IntPtr bytes;
}
