/*
 * Declares a MatchSetting subclass with an empty constructor, adding no behaviour of its own.
 */
using Menu;
using FOX3api;
using UnityEngine;
using Torravan;

namespace RendaLor
{
	public class MatchExhibitionSetting : MatchSetting
	{
		public MatchExhibitionSetting()
		{
			
		}
	}
}
