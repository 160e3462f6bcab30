/// <summary>
/// NimbleBridgeコールバック
/// </summary>
internal interface NimbleBridge_Callback
{
    /// <summary>
    /// The id arrives as a native IntPtr, not a managed value.
    /// </summary>
    void Callback(System.IntPtr id);
}
