// Stand-in for the SocialConnector share sheet: prints what would be shared.
using System;
using System.IO;

namespace SocialConnector
{
	public class SocialConnector
	{
		public static void Share (string text, string url, string textureUrl)
		{
			Console.WriteLine ("share: text '" + text + "' url '" + url + "' image " + textureUrl + (File.Exists (textureUrl) ? " (exists)" : " (missing)"));
		}
	}
}
