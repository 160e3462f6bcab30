/*
 * Row data that adds start and end date strings and a message.
 */
using UnityEngine;

public class InfoWidgetType2 : InfoWidgetBase
{
	public string startDate;
	public string endDate;
	public string message;
}
