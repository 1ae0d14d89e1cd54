// Stand-in for Unity's AndroidJavaClass over the Java channel SDK: it records every CallStatic where the host can
// read it, and CallStatic<T> answers what the host has set, else default. It never answers the game by itself:
// the SDK's answers come as the host's SendMessage ("onFinish", json).
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaClass
	{
		public static List<string> Calls = new List<string> ();
		public static Dictionary<string, object> Answers = new Dictionary<string, object> ();
		private string className;

		public AndroidJavaClass (string className)
		{
			this.className = className;
		}

		public void CallStatic (string methodName, params object[] args)
		{
			Calls.Add (className + "." + methodName + " (" + string.Join (", ", args) + ")");
		}

		public T CallStatic<T> (string methodName, params object[] args)
		{
			CallStatic (methodName, args);
			object answer;
			return Answers.TryGetValue (methodName, out answer) ? (T)answer : default (T);
		}
	}
}
