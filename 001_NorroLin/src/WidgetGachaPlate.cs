/*
 * Setup stores the options and fills three child widgets once: the banner (the loaded texture if
 * there is one, otherwise the pool image for the URL), the title, and the remaining-time label.
 * After that, Update re-checks the remaining time every frame. Children that are missing or lack
 * the expected component are skipped without error.
 */
using UnityEngine;
using FOX3api;
using Torravan;

/// <summary>
/// Plate of one gacha in the gacha list's swipe footer: its banner, title and time left.
/// </summary>
public class WidgetGachaPlate : MonoBehaviour
{
	public class Options
	{
		public ClientGachaEvent gachaEvent;
		public SceneShopGacha.GachaInfo gachaInfo;
	}

	private Options options;
	private UILabel remainTimeLabel;
	private int currentLeftSec = -1;

	public void Setup(Options options)
	{
		this.options = options;

		Transform banner = transform.FindChild("Banner");
		UITexture bannerTexture = (banner != null) ? banner.GetComponent<UITexture>() : null;
		if (bannerTexture != null && options.gachaInfo != null)
		{
			if (options.gachaInfo.bannerTex != null)
			{
				bannerTexture.mainTexture = options.gachaInfo.bannerTex;
			}
			else if (!string.IsNullOrEmpty(options.gachaInfo.bannerUrl))
			{
				bannerTexture.mainTexture = SingletonMono<ImagePool>.instance.GetTexture(options.gachaInfo.bannerUrl);
			}
		}

		Transform title = transform.FindChild("TitleLabel");
		UILabel titleLabel = (title != null) ? title.GetComponent<UILabel>() : null;
		if (titleLabel != null)
		{
			titleLabel.text = GetTitle();
		}

		Transform remain = transform.FindChild("RemainTime");
		remainTimeLabel = (remain != null) ? remain.GetComponent<UILabel>() : null;
		// Setting -1 makes the call below write the label instead of keeping the count from an
		// earlier Setup, unless the real count happens to be -1 too.
		currentLeftSec = -1;
		UpdateRemainTime();
	}

	private void Update()
	{
		// Before Setup runs, options is null and UpdateRemainTime would dereference it.
		if (options != null)
		{
			UpdateRemainTime();
		}
	}

	private string GetTitle()
	{
		if (options.gachaEvent == null || options.gachaEvent.metas == null || options.gachaEvent.metas.Count == 0)
		{
			return string.Empty;
		}
		int index = (options.gachaInfo != null) ? options.gachaInfo.stepMetaIdx : 0;
		// If stepMetaIdx is out of range, the first meta is used: with 2 metas, an index of 3
		// shows metas[0].
		if (index < 0 || index >= options.gachaEvent.metas.Count)
		{
			index = 0;
		}
		return options.gachaEvent.metas[index].titleText;
	}

	/// <summary>
	/// Redrawn only when the whole second changes; an event without an end shows nothing.
	/// </summary>
	private void UpdateRemainTime()
	{
		if (remainTimeLabel == null || options.gachaEvent == null || options.gachaEvent.eventMeta == null || options.gachaEvent.eventMeta.end <= 0)
		{
			return;
		}
		long end = options.gachaEvent.eventMeta.end;
		// Integer division truncates toward zero, so an end 90,500 ms away gives 90. Anything from
		// 999 ms before the end to 999 ms after it gives 0.
		int leftSec = (int)((end - HttpSendRequest.GetCurrentTime()) / 1000);
		if (leftSec == currentLeftSec)
		{
			return;
		}
		currentLeftSec = leftSec;
		string remain = SingletonMono<ShopProxy>.instance.CalcRemainString(end);
		remainTimeLabel.text = string.IsNullOrEmpty(remain) ? string.Empty : SingletonMono<LocalizationProxy>.instance.GetKey("Shop.Expire.Left", remain);
	}
}
