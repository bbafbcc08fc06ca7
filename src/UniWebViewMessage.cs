using UnityEngine;
using System.Collections.Generic;

public struct UniWebViewMessage
{
	public UniWebViewMessage(string rawMessage) : this()
	{
		this.rawMessage = rawMessage;
	
		string[] splitRawMessage = rawMessage.Split (new string[] {"://"}, System.StringSplitOptions.None);
		if (splitRawMessage.Length >= 2)
		{
			scheme = splitRawMessage[0];

			string pathAndQuery = string.Empty;
			// Any later "://" is put back, so it stays part of the path.
			for (int i = 1; i < splitRawMessage.Length; i++)
			{
				if (i > 1) {
					pathAndQuery += "://";
				}
				pathAndQuery += splitRawMessage[i];
			}
			string[] splitPath = pathAndQuery.Split (new char[] {'?'});
		
			path = splitPath[0].TrimEnd (new char[] {'/'});

			args = new Dictionary<string, string> ();
			if (splitPath.Length > 1) {
				string[] argStrings = splitPath[1].Split (new char[]{'&'});
				foreach (string arg in argStrings)
				{
					string[] separatedArg = arg.Split (new char[] {'='});
					// An argument without '=' is dropped, and a repeated key keeps its last value.
					if (separatedArg.Length > 1) {
						args[separatedArg[0]] = WWW.UnEscapeURL (separatedArg[1]);
					}
				}
			}
		}
		else
		{
			Debug.LogError ("Bad url scheme. Can not be parsed to UniWebViewMessage: " + rawMessage);
		}
	}
	
	public string rawMessage { get; private set; }
	public string scheme { get; private set; }
	public string path { get; private set; }
	public Dictionary<string, string> args { get; private set; }
}
