// Stand-in for the Nimble SDK's store (MTX) error codes.
public class NimbleBridge_MTXError : NimbleBridge_Error
{
	public new enum Code
	{
		BILLING_NOT_AVAILABLE = 20000,
		TRANSACTION_USER_CANCELED = 20001,
	}

	internal NimbleBridge_MTXError(Code code, string reason)
		: base((int)code, reason)
	{
	}
}
