/*
 * Quest league version of the match setting screen; all behaviour comes from MatchSetting.
 */
using FOX3api;
using Menu;
using UnityEngine;
using Torravan;

namespace RendaLor
{
	public class MatchQuestLeagueSetting : MatchSetting {
	}
}
