/*
 * Fills and drives an enlarged player detail panel. Create instantiates the prefab under a parent
 * and calls SetPlayerDetails. That method looks up the player's config record and writes its
 * fields into the serialized labels, and it loads the rarity star texture for players who are not
 * coaches. Update shows or hides the left and right arrow triggers each frame from the carousel's
 * current page. An empty description caps the carousel swipe at 1, which also keeps the right
 * arrow hidden.
 */
using UnityEngine;

using Torravan;


public class WidgetPlayerDetailMagnification : MonoBehaviour
{
	[SerializeField] private UILabel bdayLabel;
	[SerializeField] private UILabel nationality;
	[SerializeField] private UILabel heightLabel;
	[SerializeField] private UILabel weightLabel;
	[SerializeField] private UILabel footLabel;
	[SerializeField] private UILabel appearancesLabel;
	[SerializeField] private UILabel scoreLabel;
	[SerializeField] private UILabel detailLabel;
	[SerializeField] private UIEventTrigger leftArrowTrigger;
	[SerializeField] private UIEventTrigger rightArrowTrigger;
    [SerializeField] private UILabel nameLabel;
	[SerializeField] private UITexture starTexture;
	[SerializeField] private CarouselControl carousel;
    
    #region Create

    public static WidgetPlayerDetailMagnification Create(GameObject parent, FOX3api.Player player)
	{

		GameObject prefab = BundleResource.Load<GameObject>("Prefabs/SceneUI/ScenePlayerList/WidgetPlayerDetailMagnification.prefab");
		GameObject instance = NGUITools.AddChild(parent, prefab);
        WidgetPlayerDetailMagnification widgetPlayerDetailMagnification = instance.GetComponent<WidgetPlayerDetailMagnification>();

        widgetPlayerDetailMagnification.SetPlayerDetails(player);

		return widgetPlayerDetailMagnification;
	}
    #endregion
    public void SetPlayerDetails(FOX3api.Player player)
	{
		// All label text comes from the config record looked up by player.id; only rarity is read
		// from the player object itself.
		FOX3api.ConfigPlayer configPlayer = SingletonMono<PlayerProxy>.instance.GetPlayerByConfigId(player.id);

        bool isCoach = PlayerProxy.isPlayerCoach(configPlayer);

        bdayLabel.text = configPlayer.birthday;
        nationality.text = SingletonMono<PlayerProxy>.instance.GetPlayerNationalityName(configPlayer.nationalityId);
        heightLabel.text = configPlayer.height.ToString();
        weightLabel.text = configPlayer.weight.ToString();
		// Stays empty for any performanceFoot value other than LEFT, RIGHT or DOUBLE, so the foot
		// label is blank then.
		string foot = string.Empty;
		switch(configPlayer.performanceFoot)
		{
		
		case FOX3api.ConfigPerformanceFoot.LEFT:
			foot = SingletonMono<LocalizationProxy>.instance.GetKey("PlayerFoot.Left");
			break;
		case FOX3api.ConfigPerformanceFoot.RIGHT:
			foot = SingletonMono<LocalizationProxy>.instance.GetKey("PlayerFoot.Right");
			break;
		case FOX3api.ConfigPerformanceFoot.DOUBLE:
			foot = SingletonMono<LocalizationProxy>.instance.GetKey("PlayerFoot.Both");
			break;
		
		}
        footLabel.text = foot;
        appearancesLabel.text = configPlayer.lastYearGameCount.ToString();
        scoreLabel.text = configPlayer.lastYearGoalCount.ToString();
        nameLabel.text = configPlayer.name;
        detailLabel.text = configPlayer.description;
        // With no description the swipe limit is set to 1, so the page holding the description
        // cannot be reached.
        if (string.IsNullOrEmpty(detailLabel.text))
        {
            carousel.SetMaxLimitForSwipe(1);
        }

        // Coaches get no star texture, so starTexture keeps whatever it already shows. For other
        // players the texture is set in the loader's callback.
        if (!isCoach) SingletonMono<PlayerItemTextureLoader>.instance.GetRarityIconTexture(player.rarity, (Texture2D texture) =>
        {
            starTexture.mainTexture = texture;
        });
       
    }

	#region Updates
	private void Update()
	{
		// Left arrow is hidden on page 0. The right arrow is hidden on the last page or when the
		// swipe limit is 1 or less. For example, with numberOfPages 3 it is hidden on page 2.
		leftArrowTrigger.gameObject.SetActive(carousel.GetCurrentPageIndex() != 0);
		rightArrowTrigger.gameObject.SetActive(carousel.GetCurrentPageIndex() != carousel.numberOfPages - 1 && carousel.MaxValueToSwipe > 1);
		
	}
	#endregion


}
