/*
 * Input payload that bundles a list of client log entries with game version and OS version
 * strings.
 */
using System.Collections.Generic;

 namespace FOX3api
{
	public class ClientLogInDto : BaseInputDto
	{
		public string gameVer {get;set;}
		public List<ClientLog> logs {get;set;}
		public string osVer {get;set;}
	}
 }
