// Stand-in for the UniWebView plugin's message: what a "uniwebview://path?key=value&..." link followed on a page holds.
using System;
using System.Collections.Generic;

public struct UniWebViewMessage
{
	public string rawMessage { get; private set; }
	public string path { get; private set; }
	public Dictionary<string, string> args { get; private set; }

	// The path and the query's arguments of the link, unescaped.
	public UniWebViewMessage(string rawMessage) : this()
	{
		this.rawMessage = rawMessage;
		string rest = rawMessage.Substring(rawMessage.IndexOf("://", StringComparison.Ordinal) + 3);
		int query = rest.IndexOf('?');
		path = Uri.UnescapeDataString(query < 0 ? rest : rest.Substring(0, query));
		args = new Dictionary<string, string>();
		if (query < 0)
		{
			return;
		}
		foreach (string pair in rest.Substring(query + 1).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
		{
			int equals = pair.IndexOf('=');
			args[Uri.UnescapeDataString(equals < 0 ? pair : pair.Substring(0, equals))] = equals < 0 ? "" : Uri.UnescapeDataString(pair.Substring(equals + 1));
		}
	}
}
