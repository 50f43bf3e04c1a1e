// Stand-in for the Unity engine's AndroidJavaObject / AndroidJavaClass (UnityEngine): there is no Java side, so each
// call is only logged ("AndroidJavaClass com.x.Y.CallStatic(Method)"); calls that return an object return a new
// logging AndroidJavaObject, other return types their default.
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly string cls;
		internal AndroidJavaObject(string className, bool quiet) { cls = className; }
		protected virtual string Kind => "AndroidJavaObject";
		void Log(string what, object[] args) => Debug.Log(Kind + " " + cls + "." + what + (args == null || args.Length == 0 ? "" : " " + string.Join(", ", args.Select(a => a ?? "null"))));
		T Result<T>(string member) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(cls + "." + member, true) : default;

		public void CallStatic(string methodName, params object[] args) => Log("CallStatic(" + methodName + ")", args);
		public T GetStatic<T>(string fieldName) { Log("GetStatic(" + fieldName + ")", null); return Result<T>(fieldName); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className, true) { }
		protected override string Kind => "AndroidJavaClass";
	}
}
