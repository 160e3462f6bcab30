// Stand-in for the native pasteboard (clipboard) plugin: there is no system clipboard here, so the copied text goes nowhere.
public static class PasteBoard
{
	public static void Paste(string value)
	{
	}
}
