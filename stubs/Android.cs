// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject) and for the game's Android activity,
// "com.games.apps.main.MainPanelActivity".ctx, which shows ads, signs in to the leaderboard service and shares.
// No device and no sign-in service here: each call is logged; isLogin answers false until onSignInButtonClicked signs
// in, ShareOption answers the text it was given, and every other call answers nothing.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		internal static bool signedIn;
		readonly string className;

		public AndroidJavaObject(string className) { this.className = className; }

		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject(className + "." + fieldName);
		}

		public void Call(string methodName, params object[] args) { Call<object>(methodName, args); }

		public T Call<T>(string methodName, params object[] args)
		{
			Engine.Log("android: " + methodName + "(" + string.Join(", ", args) + ")");
			if (methodName == "onSignInButtonClicked") signedIn = true;
			if (methodName == "isLogin") return (T)(object)signedIn;
			if (methodName == "ShareOption") return (T)args[0];
			return default(T);
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
