// Stand-in for the Nimble SDK's error: a code and a reason, or the null error that means success.
public class NimbleBridge_Error
{
	public enum Code
	{
		NETWORK_NO_CONNECTION = 1000,
		TRANSACTION_USER_CANCELED = 1001,
	}

	internal static readonly NimbleBridge_Error None = new NimbleBridge_Error(0, null);

	private readonly int code;
	private readonly string reason;

	internal NimbleBridge_Error(int code, string reason)
	{
		this.code = code;
		this.reason = reason;
	}

	public bool IsNull()
	{
		return reason == null;
	}

	public int GetCode()
	{
		return code;
	}

	public string GetReason()
	{
		return reason;
	}
}
