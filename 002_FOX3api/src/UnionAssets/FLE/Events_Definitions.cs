/*
 * Two handler signatures, one taking a CEvent argument and one taking none.
 */
namespace UnionAssets.FLE
{
	public delegate void DataEventHandlerFunction(CEvent e);

	public delegate void EventHandlerFunction();
}
