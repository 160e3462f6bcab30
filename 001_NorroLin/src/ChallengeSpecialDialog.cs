/*
 * Shows the specials of a challenge story in a list dialog. The caller passes the story's
 * comma-separated special ids, and once the dialog object exists, its init callback fills the
 * table with one row per known special and repositions it.
 */
using UnityEngine;
using Torravan;

/// <summary>
/// List dialog of the specials a challenge story can give: one row per special id of the story's
/// CSV, with the special's icon, title and description.
/// </summary>
public class ChallengeSpecialDialog : ListDialog
{
	private const int ICON_SIZE = 80;
	private const float TEXT_OFFSET_X = 60f;

	public new class InitParam : ListDialog.InitParam
	{
		public string specialPatternCSV;

		public static InitParam Create(string title, string specialPatternCSV, SimpleButtonBase.buttonCallBack callback)
		{
			InitParam param = new InitParam
			{
				buttonType = DialogBase.ButtonType.One,
				size = ListDialog.InitParam.defaultSize,
				title = title,
				message = string.Empty,
				buttonCenter = SingletonMono<LocalizationProxy>.instance.GetKey("Common.Close"),
				callback = callback,
				callback2 = callback,
				customPrefab = BundleResource.Load<GameObject>("Common/Dialog/ListDialog.prefab"),
				specialPatternCSV = specialPatternCSV,
			};
			// The lambda reads param.specialPatternCSV when the dialog calls it, not when Create
			// runs, so a later change to the field is what gets used.
			param.callbackInit = (dialogObject) => FillList((GameObject)dialogObject, param.specialPatternCSV);
			return param;
		}
	}

	public static ChallengeSpecialDialog Create(GameObject go, InitParam initParam)
	{
		ChallengeSpecialDialog dialog = go.AddComponent<ChallengeSpecialDialog>();
		dialog.Init(initParam);
		return dialog;
	}

	private static void FillList(GameObject dialogObject, string specialPatternCSV)
	{
		Transform table = dialogObject.transform.FindChild("Dialog/Scroll/ScrollView/Table");
		if (table == null || string.IsNullOrEmpty(specialPatternCSV))
		{
			return;
		}
		// Each entry is trimmed and parsed; text that is not an integer, an id with no special, or
		// a special with no effect is skipped, so "3, x, 5" gives rows for 3 and 5 at most.
		foreach (string item in specialPatternCSV.Split(','))
		{
			int id;
			if (!int.TryParse(item.Trim(), out id))
			{
				continue;
			}
			ChallengeProxy.ChallengeSpecialInfo info = SingletonMono<ChallengeProxy>.instance.GetChallengeSpecialInfo(id);
			if (info == null || info.effect == null)
			{
				continue;
			}
			GameObject row = NGUITools.AddChild(table.gameObject);
			// Zero-padded, so id 7 gives "007Special" and names of ids under 1000 compare in id
			// order.
			row.name = string.Format("{0:000}Special", id);

			WidgetChallengeSpecialIcon.Options iconOptions = new WidgetChallengeSpecialIcon.Options();
			iconOptions.id = id;
			iconOptions.width = ICON_SIZE;
			iconOptions.height = ICON_SIZE;
			WidgetChallengeSpecialIcon.Create(row, iconOptions);

			GameObject text = NGUITools.AddChild(row);
			text.name = "Label";
			// The label sits 60 units right of the row's origin, beside the 80-unit icon.
			text.transform.localPosition = new Vector3(TEXT_OFFSET_X, 0f, 0f);
			UILabel label = text.AddComponent<UILabel>();
			label.text = info.effect.effectTitle + "\n" + info.effect.description;
		}
		UITable uiTable = table.GetComponent<UITable>();
		if (uiTable != null)
		{
			// Places the rows that were just added to the table.
			uiTable.Reposition();
		}
	}
}
