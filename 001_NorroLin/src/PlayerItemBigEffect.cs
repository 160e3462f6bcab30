/*
 * Toggles the parts of the card's effect layer: it tints the background sprite, shows either the
 * normal or the limited category marker, and shows or hides boost, which Init turns off.
 */
using UnityEngine;

public class PlayerItemBigEffect : MonoBehaviour
{
	[SerializeField]
	private UISprite m_bgEffect = null;
	[SerializeField]
	private Transform m_boost = null;
	[SerializeField]
	private Transform m_normalCategory = null;
	[SerializeField]
	private Transform m_limitedCategory = null;
	
	public void Init()
	{
		SetBoost( false );
	}
	
	public void SetBGEffectColor( Color col )
	{
		m_bgEffect.color = col;
	}
	
	public void SetCategory( bool isLimited )
	{
		m_normalCategory.gameObject.SetActive ( !isLimited );
		m_limitedCategory.gameObject.SetActive ( isLimited );
	}
	
	public void SetBoost( bool isBoost )
	{
		m_boost.gameObject.SetActive( isBoost );
	}
}
