// Stand-in for the Nimble SDK's network connection handle, the argument of NetworkConnectionCallback; the game makes no Nimble network calls.
public class NimbleBridge_NetworkConnectionHandle
{
}
