// Stand-in for UnityEngine's Android bridge (AndroidJavaObject, AndroidJavaClass, AndroidJNI): it prints each Java call it is asked.
using System;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected string className;

		protected AndroidJavaObject(string className) { this.className = className; }

		public T GetStatic<T>(string fieldName)
		{
			Console.WriteLine("[android] " + className + "." + fieldName);
			if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T)))
				return (T)(object)new AndroidJavaObject(className + "." + fieldName);
			// Fields that are not Java objects read as the type's default here; Unity reads the
			// Java field's value.
			return default(T);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Console.WriteLine("[android] " + className + "." + methodName + "(" + string.Join(", ", args.Select(a => Convert.ToString(a))) + ")");
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public static class AndroidJNI
	{
		public static int AttachCurrentThread() { return 0; }
	}
}
