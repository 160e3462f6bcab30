/*
 * Builds the base ListDialog from an InitParam that always points at the
 * ChallengeKadaiAcquisitionDialog prefab, so that prefab replaces the default layout. Create adds
 * the component to the given object and runs the base Init with that param.
 */
using UnityEngine;
using Torravan;

namespace RendaLor
{
	/// <summary>
	/// List dialog of the kadais dropped in the last match, on its own wider prefab; the caller
	/// fills the list in callbackInit.
	/// </summary>
	public class ChallengeKadaiAcquisitionDialog : ListDialog
	{
		public new class InitParam : ListDialog.InitParam
		{
			/// <summary>
			/// The new modifier hides the base Create; the same callback is used for both callback
			/// and callback2.
			/// </summary>
			public static new InitParam Create
				(
					DialogBase.ButtonType buttonType,
					Vector2 size,
					string title,
					string message,
					string buttonLeft,
					string buttonCenter,
					string buttonRight,
					SimpleButtonBase.buttonCallBack callback,
					SimpleButtonBase.buttonCallBack _callbackInit,
					string bodyName = "Normal"
				)
			{
				return new InitParam
				{
					buttonType = buttonType,
					size = size,
					title = title,
					message = message,
					buttonLeft = buttonLeft,
					buttonCenter = buttonCenter,
					buttonRight = buttonRight,
					callback = callback,
					callback2 = callback,
					bodyName = bodyName,
					customPrefab = BundleResource.Load<GameObject>("Common/Dialog/ChallengeKadaiAcquisitionDialog.prefab"),
					callbackInit = _callbackInit,
				};
			}
		}

		public static ChallengeKadaiAcquisitionDialog Create(GameObject go, InitParam initParam)
		{
			// AddComponent runs on every call, so calling Create twice on one object gives it two
			// dialog components.
			ChallengeKadaiAcquisitionDialog dialog = go.AddComponent<ChallengeKadaiAcquisitionDialog>();
			dialog.Init(initParam);
			return dialog;
		}
	}
}
