/*
 * Row data that uses only the base fields; only its title is displayed.
 */
using UnityEngine;

public class InfoWidgetType1 : InfoWidgetBase
{
}
