/*
 * Shows a two-button dialog once and reports the choice through a callback. Create attaches the
 * component only when a callback is supplied. On the first Update it turns on the
 * MenuCollisionMask and builds the dialog, after which mode stays at Update. Pressing either
 * button turns the mask off before the callback runs: the right position reports SelectLeague, and
 * every other position reports SelectNo.
 */
using RendaLor;
using Menu;
using UnityEngine;
using Torravan;

namespace RendaLor
{
	public class KadaiNoActive : MonoBehaviour
	{
		private enum Mode
		{
			Init,
			Update,
            End
		}
		private Mode mode = Mode.Init;

		public enum ResultType
		{
			None,
			SelectLeague,
			SelectNo,
		}
		public delegate void ResultDelegate(ResultType resultType);

		public class InitParam
		{
			public ResultDelegate callback;
		}
		private InitParam initParam;

		/// <summary>
		/// Returns null without adding anything when initParam or its callback is null.
		/// </summary>
		public static KadaiNoActive Create(GameObject go, InitParam initParam)
		{
			if( initParam == null ) { return null; }
			if( initParam.callback == null ) { return null; }

			var component = go.AddComponent<KadaiNoActive>();
			component.Init(initParam);
			return component;
		}
		private void Awake()
		{

		}

		private void Start()
		{

		}

		private void Update()
		{
			switch (mode)
			{
			// Runs on the first frame only. Switching mode to Update keeps the dialog from being
			// built again.
			case Mode.Init:
				SingletonMono<MenuCollisionMask>.instance.On();
				SetupDialog();
				mode = Mode.Update;
				break;

			case Mode.Update:
				break;

			case Mode.End:
				break;
			}
		}

		private void Init(InitParam _initParam)
		{
			initParam = _initParam;
			mode = Mode.Init;
		}

		private void SetupDialog()
		{
			var dialogType = DialogBase.ButtonType.Two;
			// The same handler is used for both buttons and tells them apart by ButtonPosition.
			var p = NormalDialog.InitParam.Create(
				dialogType,
				DialogBase.InitParam.defaultSize,
				LocalizationProxy.instance.GetKey("Match.Challenge.CategorySelect.KadaiNoActiveTitle"),
				LocalizationProxy.instance.GetKey("Match.Challenge.CategorySelect.KadaiNoActiveMessage"),
				LocalizationProxy.instance.GetKey("Common.No"), null,
				LocalizationProxy.instance.GetKey("Common.Yes"), OnDialogButtonChangeManager, OnDialogButtonChangeManager,
				"Normal"
			);

			NormalDialog.Create(gameObject, p);
		}

		private void OnDialogButtonChangeManager(object param)
		{
			// The dialog passes the pressed button's DialogBase.ButtonPosition as the parameter.
			DialogBase.ButtonPosition position = (DialogBase.ButtonPosition)param;
			switch (position)
			{
			case DialogBase.ButtonPosition.Right:
				if (initParam.callback != null)
				{
					SingletonMono<MenuCollisionMask>.instance.Off();
					initParam.callback(ResultType.SelectLeague);
				}
				break;
			case DialogBase.ButtonPosition.Left:
			case DialogBase.ButtonPosition.Center:
			default:
				if (initParam.callback != null)
				{
					SingletonMono<MenuCollisionMask>.instance.Off();
					initParam.callback(ResultType.SelectNo);
				}
				break;
			}
		}
	}
}
