// Game server stand-in: the present box (get_all_presents, claim_present, claim_all_presents).
using System.Collections.Generic;
using System.Linq;
using FOX3api;

namespace GameServer
{
	public class PresentServices : ServiceSet
	{
		bool Expired(Present p) { return p.expirationTime > 0 && p.expirationTime < Server.Now(); }

		[Service(HttpCommand.get_all_presents)]
		BaseDto GetAll(Call call)
		{
			var box = call.User.Presents;
			return new PresentsOutDto { presents = box.Where(p => !Expired(p)).ToList(), expiredPresents = box.Where(Expired).ToList() };
		}

		[Service(HttpCommand.claim_present)]
		BaseDto Claim(Call call)
		{
			var input = call.Input<ClaimPresentInDto>();
			var user = call.User;
			var present = user.Presents.FirstOrDefault(p => p.presentId == input.presentId);
			if (present == null) throw new ServiceError("PRESENT_NOT_FOUND", HttpResponseError.Handling.OK_DIALOG, "this present is no longer in the box");
			if (Expired(present))
			{
				// An expired present leaves the box unclaimed; the client shows its own notice for this type.
				user.Presents.Remove(present);
				user.Fox.status.presentCount = user.Presents.Count;
				throw new ServiceError("PRESENT_EXPIRED", HttpResponseError.Handling.IGNORE, "this present has expired");
			}
			user.Claim(present);
			return Blank.Fill(new ClaimPresentOutDto { present = present, foxUser = user.Fox }, false);
		}

		[Service(HttpCommand.claim_all_presents)]
		BaseDto ClaimAll(Call call)
		{
			var user = call.User;
			var expired = user.Presents.Where(Expired).ToList();
			foreach (var p in expired) user.Presents.Remove(p);
			var claimed = user.Presents.ToList();
			foreach (var p in claimed) user.Claim(p);
			user.Fox.status.presentCount = user.Presents.Count;
			return Blank.Fill(new ClaimAllPresentsOutDto { presents = claimed, expiredPresents = expired, foxUser = user.Fox }, false);
		}
	}
}
