// Stand-in for the Unity engine (UnityEngine): time, input, the application, web requests, yield
// instructions, the log and the device's Java bridge (AndroidJavaClass, AndroidJavaObject, which only print).
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
		// Scaled time since the host's last reset: Invoke and WaitForSeconds wait on it.
		internal static float now;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		internal static System.Collections.Generic.HashSet<KeyCode> down = new System.Collections.Generic.HashSet<KeyCode>();
		public static Vector3 mousePosition;
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork = 2 }

	public static class Application
	{
		// The stand-in is the device.
		public static bool isEditor => false;
		public static string persistentDataPath = Path.GetTempPath();
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static void OpenURL(string url) => StandIn.Say("OpenURL " + url);
		public static void Quit() => StandIn.Say("Quit");
		// The scene is cleared at the end of the frame, but for DontDestroyOnLoad objects.
		public static void LoadLevel(string name)
		{
			StandIn.Say("LoadLevel " + name);
			StandIn.nextLevel = name;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	// Fetches http and https through HttpClient and file:// from disk.
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
		readonly Task<byte[]> fetch;
		public WWW(string url) { fetch = Fetch(url); }
		static async Task<byte[]> Fetch(string url)
		{
			if (url.StartsWith("file://")) return File.ReadAllBytes(new Uri(url).LocalPath);
			return await client.GetByteArrayAsync(url);
		}
		internal bool isDone => fetch.IsCompleted;
		public string error => fetch.IsFaulted ? fetch.Exception.InnerException.Message : null;
		public string text => Encoding.UTF8.GetString(fetch.Result);
		public Texture2D texture => Texture2D.Decode(fetch.Result);
	}

	public static class Debug
	{
		public static void Log(object message) => StandIn.Say(message == null ? "Null" : message.ToString());
	}

	public class AndroidJavaObject
	{
		protected string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		// Builder-style calls hand back this object.
		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return (T)(object)this;
		}
		public void Call(string methodName, params object[] args) => StandIn.Say("Android " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		public override string ToString() => className;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		public T GetStatic<T>(string fieldName) => (T)(typeof(T) == typeof(string) ? (object)(className + "." + fieldName) : new AndroidJavaObject(className + "." + fieldName));
		public T CallStatic<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return (T)(object)new AndroidJavaObject(className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}
}
