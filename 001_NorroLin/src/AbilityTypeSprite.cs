/*
 * Builds ability-type sprite names by appending a category string to a fixed prefix.
 */
using UnityEngine;
using FOX3api;
using Torravan;

/// <summary>
/// 能力タイプのSprite Suggar
/// </summary>
public class AbilityTypeSprite
{
	const string SpriteNamePrefix = "AbilityType_Pentagon_";
	
	/// <summary>
	/// Sprite名に変換.
	/// </summary>
	public static string ToSpriteName( string category )
	{
		return SpriteNamePrefix + category;
	}
	/// <summary>
    /// Sprite名に変換.
    /// </summary>
    public static string ToSpriteName(ConfigPlayerPrimaryParameter configPlayerPrimaryParameter)
    {
		// The enum's integer value is shifted up by one, so a value of 0 gives category "1" and
		// the sprite name "AbilityType_Pentagon_1".
		string category = ((int)configPlayerPrimaryParameter + 1).ToString(); //これじゃないと処理エラー出るので注意
        return ToSpriteName(category);
    }
}
