/*
 * Plain data for one information row: layout type, title, content kind and content.
 */
using UnityEngine;

public class InfoWidgetBase
{
	public enum WidgetType
	{
		Type1 = 0,
		Type2,
	}
	public WidgetType widgetType;

	public string title;
	public enum ContentType
	{
		HTML = 0,
		TEXT,
	}
	public ContentType contentType;
	public string content;

	public string cacheName;
}
