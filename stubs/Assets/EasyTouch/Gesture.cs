// Stand-in for the EasyTouch library's Gesture: what a gesture event reports.
public class Gesture
{
	public int touchCount;
}
