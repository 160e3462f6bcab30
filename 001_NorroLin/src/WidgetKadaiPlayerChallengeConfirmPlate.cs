/*
 * Confirmation plate that adds the kadai type sprite, remaining XP and description to the base
 * plate. Its own InitParam adds an index, and its Setup runs the base Setup first.
 */
using UnityEngine;
using Torravan;

public class WidgetKadaiPlayerChallengeConfirmPlate : WidgetKadaiPlayerBase
{
	public new class InitParam : WidgetKadaiPlayerBase.InitParam
	{
		public int index;
		/// <summary>
		/// checkAchievedByXP is left false here.
		/// </summary>
		public new static InitParam Create(KadaiProxy.PlayerKadai playerKadai, int index, GameObject customPrefab = null)
		{
			return new InitParam{ customPrefab = customPrefab, playerKadai = playerKadai, index = index};
		}
	}
	
	[SerializeField]
	private GameObject		plateObj;

	[SerializeField]
	private UILabel			kadaiRemainXpLabel;
	
	[SerializeField]
	private UILabel			kadaiDescriptionLabel;

	[SerializeField]
	private UISprite		kadaiTypeSprite;

	private InitParam		initParam;

	public static WidgetKadaiPlayerChallengeConfirmPlate Create(GameObject parent, InitParam _initParam)
	{
		var dlg		= CreateObj<WidgetKadaiPlayerChallengeConfirmPlate>(parent, _initParam);
		dlg.Setup(_initParam);
		
		return dlg;
	}
	
	/// <summary>
	/// Calls with a base InitParam, or through a base reference as in the base Create, reach only
	/// the base Setup and not this one.
	/// </summary>
	public new void	Setup(InitParam _initParam)
	{
		base.Setup(_initParam);

		initParam		= _initParam;

		int remainXP	= initParam.playerKadai.configKadaiItemRarity.xpToActivate - ChallengeProxy.GetKadaiXpWithPsuedo( initParam.playerKadai );
		// Negative values show as 0, so 500 needed with 620 earned gives 0.
		if (remainXP < 0)
		{
			remainXP	= 0;
		}
		kadaiTypeSprite.spriteName = AbilityTypeSprite.ToSpriteName(initParam.playerKadai.configKadaiItem.category);
		kadaiRemainXpLabel.text = remainXP.ToString();
		kadaiDescriptionLabel.text		= initParam.playerKadai.configKadaiItem.description;
	}

	public override void Start()
	{
		base.Start();
	}
	
	public override void Update()
	{
		base.Update();
	}
}
