using UnityEngine;
using Torravan;

/// <summary>
/// Long kadai plate of a list row: the base plate plus a line of description. A plate that is not
/// a button widget takes no taps.
/// </summary>
public class WidgetKadaiPlayerChallengeSelectLong : WidgetKadaiPlayerBase
{
	public new class InitParam : WidgetKadaiPlayerBase.InitParam
	{
		public int index;
		public string description;
		public bool isButtonWidget;
	}

	private InitParam initParam;

	public new void Setup(InitParam _initParam)
	{
		base.Setup(_initParam);
		initParam = _initParam;

		Transform description = transform.FindChild("LabelDescription");
		if (description != null)
		{
			UILabel label = description.GetComponent<UILabel>();
			if (label != null)
			{
				label.text = (initParam.description != null) ? initParam.description : string.Empty;
			}
		}

		foreach (Collider collider in GetComponentsInChildren<Collider>(true))
		{
			collider.enabled = initParam.isButtonWidget;
		}
	}
}
