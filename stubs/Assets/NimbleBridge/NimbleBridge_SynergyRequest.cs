// Stand-in for the Nimble SDK's Synergy request, the argument of SynergyRequestPreparingCallback; the game makes no Synergy requests.
public class NimbleBridge_SynergyRequest
{
}
