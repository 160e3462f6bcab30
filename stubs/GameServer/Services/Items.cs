// Game server stand-in: recovery items used from the match setting and the challenge (use_recovery_item):
// one item of the type spent, its amount (ConfigRecoveryItem) given back to stamina or
// challenge tickets.
using System;
using System.Linq;
using FOX3api;

namespace GameServer
{
	public class ItemServices : ServiceSet
	{
		[Service(HttpCommand.use_recovery_item)]
		BaseDto UseRecoveryItem(Call call)
		{
			var input = call.Input<UseRecoveryItemInDto>();
			var user = call.User;
			var item = Master.Database.ConfigItems.configRecoveryItem.FirstOrDefault(i => i.type == input.type);
			int have;
			if (item == null || !user.Fox.items.recoveryItems.TryGetValue(item.type, out have) || have <= 0)
				throw new ServiceError("INSUFFICIENT_ITEMS_BALANCE", HttpResponseError.Handling.OK_DIALOG, "you have no such recovery item");
			user.Fox.items.recoveryItems[item.type] = have - 1;
			// Stamina counts what came back with time first; neither goes past its most, as the client shows it.
			League.SpendStamina(Server, user, 0);
			var restored = item.type == ConfigRecoveryType.STAMINA ? user.Fox.status.stamina : user.Fox.status.challengeTickets;
			restored.currentValue = Math.Min(restored.maxValue, restored.currentValue + item.amount);
			Server.Log("recovery item " + item.type + " used by " + user.ClientId);
			return new SingleFoxUserOutDto { foxUser = user.Fox };
		}
	}
}
