/*
 * Runs two account flows on the host GameObject: setting a password for the current client ID, and
 * restoring an account onto this device from an ID and password. Store or Restore opens the
 * ID/password dialog and records the mode. Confirming that dialog sends the matching HTTP command
 * through the request object made in Init. The success handler reads the same mode to pick its
 * completion dialog, whose close forwards its parameter to the optional callback. Create must be
 * used so that Init runs before either flow starts.
 */
using UnityEngine;
using Torravan;
using FOX3api;

public class AccountManager : MonoBehaviour
{
	public delegate void AccountCallback(object param);

	DialogIdPassword dialogIdPassword;
	DialogBase dialog;
	
	/// <summary>
	/// Mode decides which request the OK button sends, and it is read again when the HTTP reply
	/// arrives to choose the completion message, so a second Store or Restore call overwrites it
	/// for any reply still pending.
	/// </summary>
	enum Mode
	{
		STORE,
		RESTORE
	}
	Mode mode;
	
	HttpSendRequest httpSendRequest;
	AccountCallback accountCallback;

	/// <summary>
	/// Adds the component and wires the HTTP handlers; the callback may be null, in which case
	/// OnClickDialogOk only closes the completion dialog.
	/// </summary>
	public static AccountManager Create(GameObject go, AccountCallback accountCallback = null)
	{
		AccountManager script = go.AddComponent<AccountManager>();
		script.Init(accountCallback);

		return script;
	}

	public void Store()
	{
		DialogIdPassword.InitParam initParams = DialogIdPassword.InitParam.Create(DialogBase.InitParam.defaultSize,
			SingletonMono<LocalizationProxy>.instance.GetKey("Account.SetPasswordTitle"),
			SingletonMono<LocalizationProxy>.instance.GetKey("Account.SetPasswordText"),
			this.OnClickDialogIdPassword
			);
		initParams.buttonLeft = SingletonMono<LocalizationProxy>.instance.GetKey("Common.Back");
		initParams.buttonRight = SingletonMono<LocalizationProxy>.instance.GetKey("Common.Ok");
		// The ID field is filled with the current client ID and locked so only a password is
		// entered; Restore leaves it blank and editable for the account being moved here.
		initParams.id = SingletonMono<GameWork>.instance.foxUser.clientId;
		initParams.id_editable = false;
		dialogIdPassword = DialogIdPassword.Create(gameObject, initParams);

		mode = Mode.STORE;
	}

	public void Restore()
	{
		DialogIdPassword.InitParam initParams = DialogIdPassword.InitParam.Create(DialogBase.InitParam.defaultSize,
			SingletonMono<LocalizationProxy>.instance.GetKey("Account.RestoreTitle"),
			SingletonMono<LocalizationProxy>.instance.GetKey("Account.RestoreText"),
			this.OnClickDialogIdPassword
			);
		initParams.buttonLeft = SingletonMono<LocalizationProxy>.instance.GetKey("Common.Back");
		initParams.buttonRight = SingletonMono<LocalizationProxy>.instance.GetKey("Common.Ok");
		dialogIdPassword = DialogIdPassword.Create(gameObject, initParams);
		
		mode = Mode.RESTORE;
	}

	void Init (AccountCallback accountCallback)
	{
		httpSendRequest = HttpSendRequest.Create(gameObject, OnHttpSuccess, OnHttpFailed);
		this.accountCallback = accountCallback;
	}

	void OnHttpSuccess(BaseDto param)
	{
		switch(mode)
		{
			case Mode.STORE:
			{
				DialogOk.InitParam initParams = DialogOk.InitParam.Create(DialogBase.InitParam.defaultSize,
					SingletonMono<LocalizationProxy>.instance.GetKey("Account.Confirm"),
					SingletonMono<LocalizationProxy>.instance.GetKey("Account.PasswordComplete"),
					OnClickDialogOk);
				initParams.buttonCenter = SingletonMono<LocalizationProxy>.instance.GetKey("Common.Ok");
				dialog = DialogOk.Create(gameObject, initParams);
			}
			break;
			case Mode.RESTORE:
			{
				// A restored account is treated as past every tutorial: the main tutorial is
				// finished and each per-feature flag is set, so none of them replay on this
				// device.
				SingletonMono<TutorialProxy>.instance.FinishTutorial();
				SingletonMono<TutorialProxy>.instance.IsMatchSubstitutionTutorialFinished = true;
				SingletonMono<TutorialProxy>.instance.IsMatchLeagueTutorialFinished = true;
				SingletonMono<TutorialProxy>.instance.IsChallengeTutorialFinished = true;
				SingletonMono<TutorialProxy>.instance.IsFiringMessage = true;

				DialogOk.InitParam initParams = DialogOk.InitParam.Create(DialogBase.InitParam.defaultSize,
					SingletonMono<LocalizationProxy>.instance.GetKey("Account.Confirm"),
					SingletonMono<LocalizationProxy>.instance.GetKey("Account.RestoreComplete"),
					OnClickDialogOk);
				initParams.buttonCenter = SingletonMono<LocalizationProxy>.instance.GetKey("Common.Ok");
				dialog = DialogOk.Create(gameObject, initParams);
			}
			break;
		}
	}

	/// <summary>
	/// Failures are only logged: no dialog opens and the account callback is not invoked, so the
	/// caller gets no signal in this case.
	/// </summary>
	void OnHttpFailed(BaseDto param)
	{
		HttpResponseError err = (param as HttpResponseError);
		DebugUtils.Log("  type:" + err.type);
		DebugUtils.Log("  message:" + err.message);
		DebugUtils.Log("  details:" + err.details);
		DebugUtils.Log("  handling:" + err.handling);
	}

	void OnClickDialogIdPassword(object param)
	{
		DialogBase.ButtonPosition position = (DialogBase.ButtonPosition)param;

		// The dialog closes for either button; the Left (Back) button then does nothing further in
		// both modes.
		dialogIdPassword.Close();
		
		switch(mode)
		{
			case Mode.STORE:
			{
				switch(position)
				{
					case DialogBase.ButtonPosition.Left:
						break;
					case DialogBase.ButtonPosition.Right:
					{
						SetPasswordInDto setPasswordInDto = new SetPasswordInDto();
						setPasswordInDto.password = dialogIdPassword.GetPassword();
						httpSendRequest.Send<TokenOutputDto>(HttpCommand.set_password, setPasswordInDto, null);
					}
						break;
				}
			}
				break;
			case Mode.RESTORE:
			{
				switch(position)
				{
					case DialogBase.ButtonPosition.Left:
						break;
					case DialogBase.ButtonPosition.Right:
					{
						RegisterNewDeviceInDto registerNewDeviceInDto = new RegisterNewDeviceInDto();
						// The restore request pairs the entered ID and password with the device
						// identifiers that NimbleInformationProxy keeps in static fields, read as
						// they stand at the moment of the press.
						registerNewDeviceInDto.deviceType = FOX3api.DeviceType.OTHER;
						registerNewDeviceInDto.eaDeviceId = NimbleInformationProxy.eaDeviceId;
						registerNewDeviceInDto.hardwareId = NimbleInformationProxy.hardwareId;
						registerNewDeviceInDto.transferedUid = dialogIdPassword.GetID();
						registerNewDeviceInDto.password = dialogIdPassword.GetPassword();
						httpSendRequest.Send<SingleFoxUserOutDto>(HttpCommand.register_new_device, registerNewDeviceInDto, null);
					}
						break;
				}
			}
				break;
		}
	}

	/// <summary>
	/// The parameter from the completion dialog's button is passed straight through to the account
	/// callback.
	/// </summary>
	void OnClickDialogOk(object param)
	{
		dialog.Close();
		
		if(accountCallback != null)
		{
			accountCallback(param);
		}
	}
}
