// Stand-in for the Unity engine's bridge to Java (not Unity itself): it stands for the game's
// Android side. Every call is recorded and answers the default value; nothing is bought, shown or
// sent. What the Android side calls back (UnitySendMessage to Komunikacija) is the host's to call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		/// <summary>Each call made to the Android side: the object, the method and its arguments.</summary>
		public static readonly List<KeyValuePair<string, object[]>> calls = new List<KeyValuePair<string, object[]>>();

		readonly string className;

		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		public void Call(string methodName, params object[] args) { calls.Add(new KeyValuePair<string, object[]>(methodName, args)); }

		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return default(T);
		}

		public T GetStatic<T>(string fieldName)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + fieldName);
			return default(T);
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
