using Menu;
using UnityEngine;
using Torravan;
using FOX3api;

namespace RendaLor
{
	/// <summary>
	/// Shown when the head coach contract has run out: the player either goes to choose a head
	/// coach, or takes the default head coach, which is requested from the server and then shown.
	/// The callback reports which.
	/// </summary>
	public class HeadCoachChange : MonoBehaviour
	{
		private enum Mode
		{
			Init,
			Select,
			WaitRequest,
			ShowDefault,
			End,
		}
		private Mode mode = Mode.Init;

		public enum ResultType
		{
			None,
			GotoSelectHeadCoach,
			SelectedDefaultHeadCoach,
		}
		public delegate void ResultDelegate(ResultType resultType);

		public class InitParam
		{
			public ResultDelegate callback;
		}
		private InitParam initParam;

		/// <summary>
		/// Returns null, with no component added, when initParam or its callback is missing.
		/// </summary>
		public static HeadCoachChange Create(GameObject go, InitParam initParam)
		{
			if (initParam == null) { return null; }
			if (initParam.callback == null) { return null; }

			var component = go.AddComponent<HeadCoachChange>();
			component.Init(initParam);
			return component;
		}

		private void Init(InitParam _initParam)
		{
			initParam = _initParam;
			mode = Mode.Init;
		}

		private void Update()
		{
			switch (mode)
			{
			// The dialog opens on the first Update, with the input mask on so nothing behind it
			// gets touches.
			case Mode.Init:
				SingletonMono<MenuCollisionMask>.instance.On();
				SetupSelectDialog();
				mode = Mode.Select;
				break;
			default:
				break;
			}
		}

		private void SetupSelectDialog()
		{
			var p = NormalDialog.InitParam.Create(
				DialogBase.ButtonType.Two,
				DialogBase.InitParam.defaultSize,
				LocalizationProxy.instance.GetKey("HeadCoach.Expired.Title"),
				LocalizationProxy.instance.GetKey("HeadCoach.Expired.Message"),
				LocalizationProxy.instance.GetKey("HeadCoach.Expired.Select"), null,
				LocalizationProxy.instance.GetKey("HeadCoach.Expired.Default"), OnSelectDialogButton, OnSelectDialogButton,
				"Normal"
			);
			NormalDialog.Create(gameObject, p);
		}

		/// <summary>
		/// Right takes the default head coach; left and the back key go to the head coach list.
		/// </summary>
		private void OnSelectDialogButton(object param)
		{
			if (mode != Mode.Select)
			{
				return;
			}
			DialogBase.CurrentClose();
			DialogBase.ButtonPosition position = (DialogBase.ButtonPosition)param;
			if (position == DialogBase.ButtonPosition.Right)
			{
				mode = Mode.WaitRequest;
				KadaiProxy kadaiProxy = SingletonMono<KadaiProxy>.instance;
				kadaiProxy.SelectedManagerId = kadaiProxy.GetDefaultKadaiManagerId();
				kadaiProxy.SetCompleteCallback(OnChangeManagerComplete);
				kadaiProxy.SetFailedCallback(OnChangeManagerFailed);
				kadaiProxy.RequestChangeManager();
			}
			else
			{
				Finish(ResultType.GotoSelectHeadCoach);
			}
		}

		private void OnChangeManagerComplete(HttpCommand command, BaseDto result)
		{
			if (command != HttpCommand.change_manager || mode != Mode.WaitRequest)
			{
				return;
			}
			mode = Mode.ShowDefault;
			KadaiProxy kadaiProxy = SingletonMono<KadaiProxy>.instance;
			ConfigKadaiManager manager = kadaiProxy.GetConfigKadaiManagerById(kadaiProxy.GetDefaultKadaiManagerId());
			var p = HeadCoachChangeDialog.InitParam.Create(
				LocalizationProxy.instance.GetKey("HeadCoach.Default.Title"),
				LocalizationProxy.instance.GetKey("HeadCoach.Default.Message"),
				LocalizationProxy.instance.GetKey("Common.Ok"),
				manager,
				OnDefaultDialogButton);
			HeadCoachChangeDialog.Create(gameObject, p);
		}

		private void OnChangeManagerFailed(BaseDto response)
		{
			if (mode != Mode.WaitRequest)
			{
				return;
			}
			Finish(ResultType.GotoSelectHeadCoach);
		}

		private void OnDefaultDialogButton(object param)
		{
			if (mode != Mode.ShowDefault)
			{
				return;
			}
			DialogBase.CurrentClose();
			Finish(ResultType.SelectedDefaultHeadCoach);
		}

		/// <summary>
		/// The mask is turned off before the callback so the next screen can take input.
		/// </summary>
		private void Finish(ResultType resultType)
		{
			mode = Mode.End;
			SingletonMono<KadaiProxy>.instance.ClearCallback();
			SingletonMono<MenuCollisionMask>.instance.Off();
			initParam.callback(resultType);
		}
	}
}
