// Stand-in for the native pasteboard (clipboard) plugin: keeps the copied text in memory; there is no system clipboard here.
public static class PasteBoard
{
	private static string text;

	public static void Paste(string value)
	{
		text = value;
	}
}
