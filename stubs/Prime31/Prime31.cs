// Stand-in for Prime31's Twitter and Facebook plugins: no network, it prints what it would do.
using System;
using UnityEngine;

namespace Prime31
{
	public static class TwitterAndroid
	{
		public static void init(string consumerKey, string consumerSecret) { }

		public static void showLoginDialog() { Debug.Log("Twitter: login dialog opened"); }
	}

	public static class FacebookAndroid
	{
		static bool signedIn;

		public static void init(bool printDebugOutput) { }

		public static bool isSessionValid() { return signedIn; }

		/// <summary>
		/// Signs in at once with no dialog or network, so isSessionValid is true from then on. The
		/// Prime31 plugin instead runs Facebook's login flow.
		/// </summary>
		public static void loginWithReadPermissions(string[] permissions)
		{
			Debug.Log("Facebook: login asking for " + string.Join(", ", permissions));
			signedIn = true;
		}
	}

	public class Facebook
	{
		public static Facebook instance { get; } = new Facebook();

		public void postMessage(string message, Action<string, object> completionHandler)
		{
			if (!FacebookAndroid.isSessionValid())
			{
				completionHandler("Facebook: not signed in", null);
				return;
			}
			Debug.Log("Facebook: posted \"" + message + "\"");
			completionHandler(null, message);
		}
	}

	public static class Utils
	{
		public static void logObject(object obj) { Debug.Log(obj); }
	}
}
