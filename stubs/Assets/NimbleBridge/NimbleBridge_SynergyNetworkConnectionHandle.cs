// Stand-in for the Nimble SDK's Synergy network connection handle, the argument of SynergyNetworkConnectionCallback; the game makes no Synergy network calls.
public class NimbleBridge_SynergyNetworkConnectionHandle
{
}
