/*
 * Extends the match-end output with an event-ended flag and a webview string.
 */
using FOX3api;


namespace FOX3api
{
	/// <summary>
	/// API2 EndDivergenceMatchOuput.
	/// </summary>
	public class EndDivergenceMatchOuput : EndComMatchOutDto
	{
		public EndDivergenceMatchOuput () { }
		
		public bool eventEnded { get; set; }
		public string webview { get; set; }
	}
}
