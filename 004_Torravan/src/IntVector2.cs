/*
 * A mutable value type holding two integers, x and y.
 */
namespace Torravan
{
	public struct IntVector2
	{
		public int x;
		public int y;

		public IntVector2(int _x, int _y)
		{
			x = _x; y = _y;
		}
	}
}
