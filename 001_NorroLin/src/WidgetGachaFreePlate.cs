/*
 * Shows one gacha plate with its title, description, cost, cost icon, remaining draw count, owned
 * amount and time left, and refreshes them each frame once Setup has run. A press is passed to the
 * SceneShopGachaFree component of the current scene, which Update finds lazily. Plates with no
 * gachaInfo hide their button and stay in Init mode, so the per-frame updates that read gachaInfo
 * never run for them.
 */
using UnityEngine;

using Torravan;

public class WidgetGachaFreePlate : MonoBehaviour
{
	public class Options
	{
		public int index;
		public FOX3api.ConfigGachaCategoryType categoryType;
		public SceneShopGachaFree.GachaInfoFree gachaInfo;
	}
	public Options options;

	#region
	public UILabel uiLabelDescription;
	public UILabel uiLabelTitle;
	public UILabel uiLabelCost;
	public UILabel uiLabelRemainNum;
	public UILabel uiLabelRemainTime;
	public UILabel uiLabelTicket;
	public GameObject buttonPlateObj;
	public GameObject uiIcon;
	public GameObject grayMaskObj;
	#endregion

	// temp
	SceneShopGachaFree sceneTop = null;
	/// <summary>
	/// Blocks repeat presses until the scene calls CancelPressed.
	/// </summary>
	bool bPressed = false;

	void Start()
	{
	}

	/// <summary>
	/// Looks up the scene component every frame until it is found, so presses before then are
	/// ignored.
	/// </summary>
	void Update()
	{
		if (sceneTop == null)
		{
			var gob = Torravan.SceneManager.instance.GetNowSceneGameObject();
			if (gob != null)
			{
				sceneTop = gob.GetComponent<SceneShopGachaFree>();
			}
		}

		switch (mode)
		{
			case Mode.Init:
				break;
			case Mode.Normal:
			UpdateRemainTime();
			UpdateRemainNum();
				break;
		}
	}

	enum Mode
	{
		Init,
		Normal,
	}

	/// <summary>
	/// Switched to Normal only at the end of Setup for a plate with gachaInfo.
	/// </summary>
	Mode mode = Mode.Init;
	Torravan.SimpleSpriteButton button;

	public void Setup(Options _options)
	{
		options = _options;

		if (options.gachaInfo == null)
		{
			buttonPlateObj.SetActive(false);
			return;
		}

		button = SimpleButtonUtility.GetOrCreate<SimpleSpriteButton>(buttonPlateObj, OnClickButton);
		button.clickAction = SimpleButtonBase.ClickAction.Scale;

		uiLabelTitle.text = options.gachaInfo.gachaConfigMeta.titleText;
		uiLabelDescription.text = options.gachaInfo.gachaConfigMeta.detailsText;

		UpdateRemainTime();
		// cost

		uiLabelCost.text = Torravan.SingletonMono<ShopProxy>.instance.GetCostTypeAmount(options.gachaInfo.gachaConfigMeta.costType, options.gachaInfo.gachaConfigMeta.costAmount);
		UpdateRemainNum();

		// This id is kept when there is no ticket type, when no ticket item is found, or when the
		// item's imageName doesn't parse as an int.
		var itemImage = 2001;
		if (options.gachaInfo.gachaConfigMeta.costTicketType != null)
		{
			var costTicketItem = Torravan.SingletonMono<ItemProxy>.instance.FindGachaTicketItem(options.gachaInfo.gachaConfigMeta.costTicketType);
			if (costTicketItem != null)
			{
				var id = 0;
				if (int.TryParse(costTicketItem.imageName, out id))
				{
					itemImage = id;
				}
			}
		}

		WidgetCommonItem.Create(uiIcon, new WidgetCommonItem.Options() { itemId = itemImage })
			;
		mode = Mode.Normal;
	}

	/// <summary>
	/// The remaining count shows only when there is a reset time that server time hasn't passed
	/// yet. The owned amount never shows below 0.
	/// </summary>
	private void UpdateRemainNum()
	{
		// くじ回数消費
		var res = HomeProxy.instance.GetGachaCountAndResetTime(options.gachaInfo.gachaEvent.id);
		if (res != null && res.resetTime > 0)
		{
			System.DateTime server = HttpSendRequest.GetCurrentDateTime();
			System.DateTime clientReset = HttpSendRequest.ConvertLongToDateTime(res.resetTime);
			bool isOver = (server > clientReset);

			uiLabelRemainNum.text = isOver
				? string.Empty
				: SingletonMono<LocalizationProxy>.instance.GetKey("GachaTop.RemainCount", res.remainingCount.ToString());
		}
		else
		{
			uiLabelRemainNum.text = string.Empty;
		}

		var costType = options.gachaInfo.gachaConfigMeta.costType;
		var ticketType = options.gachaInfo.gachaConfigMeta.costTicketType;
		var ticket = UserProxy.instance.GetLocalCurrency(costType, ticketType);
		uiLabelTicket.text = System.Math.Max(ticket, 0).ToString();
	}

	int currentLeftSec = 0;
	/// <summary>
	/// Times are in milliseconds. For example, an end 90,500 ms away gives 90 seconds. The label is
	/// redrawn only when the whole second changes; at 0 or below the label turns red and the plate
	/// is disabled. An end of 0 or less skips everything.
	/// </summary>
	private void UpdateRemainTime()
	{
		// end
		var eventMeta = options.gachaInfo.gachaEvent.eventMeta;
		if (eventMeta.end > 0)
		{
			var leftSec = (int)((eventMeta.end - HttpSendRequest.GetCurrentTime()) / 1000);
			if (currentLeftSec != leftSec)
			{
				currentLeftSec = leftSec;

				if (leftSec <= 0)
				{
					leftSec = 0;
					uiLabelRemainTime.color = Color.red;

					SetDisable();
				}

				var retString = SingletonMono<ShopProxy>.instance.CalcRemainString(eventMeta.end);
				if (string.IsNullOrEmpty(retString))
				{
					uiLabelRemainTime.text = string.Empty;
				}
				else
				{
					uiLabelRemainTime.text = SingletonMono<LocalizationProxy>.instance.GetKey("Shop.Expire.Left", retString);
				}
				
			}
		}
	}

	/// <summary>
	/// Turns off the button and shows the gray mask.
	/// </summary>
	private void SetDisable()
	{
		button.SetEnable(false, false);
		grayMaskObj.SetActive(true);
	}

	public void CancelPressed()
	{
		bPressed = false;
	}

	/// <summary>
	/// Ignored until the scene component is found and while a press is pending.
	/// </summary>
	void OnClickButton(System.Object param)
	{
		if (sceneTop == null)
		{
			return;
		}
		if (bPressed)
		{
			return;
		}
		bPressed = true;
		sceneTop.OnClickGachaFree(this);
	}
}
