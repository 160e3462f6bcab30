// Stand-in for Union Assets' FLE event payload (CEvent), the argument of DataEventHandlerFunction; nothing dispatches these events here.
namespace UnionAssets.FLE
{
	public class CEvent
	{
	}
}
