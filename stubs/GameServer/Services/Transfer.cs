// Game server stand-in: the ID/password device transfer (set_password, register_new_device). The ID is the
// user's client id; the password the user sets is taken once by a new device, which takes the user over.
using FOX3api;

namespace GameServer
{
	public class TransferServices : ServiceSet
	{
		/// <summary>The shortest password (the client's DialogIdPassword asks the same).</summary>
		public const int MinPasswordLength = 8;

		[Service(HttpCommand.set_password)]
		BaseDto SetPassword(Call call)
		{
			var input = call.Input<SetPasswordInDto>();
			if (input.password == null || input.password.Length < MinPasswordLength)
				throw new ServiceError("INVALID_PASSWORD", HttpResponseError.Handling.OK_DIALOG, "the password needs " + MinPasswordLength + " letters or more");
			call.User.Password = input.password;
			Server.Log("password set for " + call.User.ClientId);
			return new TokenOutputDto();
		}

		// The new device has no session yet: anonymous. It gets the user and a new token; the old
		// device's token stops answering and the password is used up.
		[Service(HttpCommand.register_new_device, Anonymous = true)]
		BaseDto RegisterNewDevice(Call call)
		{
			var input = call.Input<RegisterNewDeviceInDto>();
			var user = Server.Users.Find(input.transferedUid);
			if (user == null || user.Password == null || user.Password != input.password)
				throw new ServiceError("DEVICE_TRANSFER_PASSWORD_MISMATCH", HttpResponseError.Handling.OK_DIALOG, "the ID or the password is wrong");
			user.Password = null;
			user.DeviceId = input.eaDeviceId;
			user.NewToken();
			Server.Log("user " + user.ClientId + " moved to device " + input.eaDeviceId);
			return new SingleFoxUserOutDto { foxUser = user.Fox, token = user.Token };
		}
	}
}
