// Game server stand-in: what the client reports (client_log), kept in Server.ClientLogs.
using FOX3api;

namespace GameServer
{
	public class LogServices : ServiceSet
	{
		[Service(HttpCommand.client_log, Anonymous = true)]
		BaseDto ClientLog(Call call)
		{
			var input = call.Input<ClientLogInDto>();
			if (input.logs != null)
				foreach (var log in input.logs) Server.ClientLogs.Add(log.category + ": " + log.log);
			return new NullOutDto();
		}
	}
}
