// Stand-in for the Unity engine: a plain host for the game's scripts, with only the members they call.
// The host program sets Application.platform; messages and URLs that the phone would act on are printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		IPhonePlayer,
		Android
	}

	public enum SendMessageOptions
	{
		RequireReceiver
	}

	public struct Color
	{
	}

	public static class Application
	{
		public static RuntimePlatform platform { get; set; }

		// The player settings' values.
		public static String companyName
		{
			get { return "DefaultCompany"; }
		}

		public static String bundleIdentifier
		{
			get { return "com.DefaultCompany.Guitar"; }
		}

		public static void OpenURL(String url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		// The app's own folder on the phone: here, the current folder.
		public static String persistentDataPath
		{
			get { return Directory.GetCurrentDirectory(); }
		}

		// As on a phone, the capture is only written at the end of the frame. There is no renderer here:
		// the name of the file is printed, and the file written is blank.
		public static void CaptureScreenshot(String fileName)
		{
			Console.WriteLine("CaptureScreenshot " + fileName);
			_captures.Add(Path.Combine(persistentDataPath, fileName));
		}

		static readonly List<String> _captures = new List<String>();

		// Not the engine's own: the host calls it between frames. The frame's captures are written, then the
		// coroutines go on to their next yield.
		public static void EndFrame()
		{
			foreach (String capture in _captures)
			{
				File.WriteAllBytes(capture, new Byte[0]);
			}
			_captures.Clear();
			MonoBehaviour.ResumeCoroutines();
		}
	}

	public static class Debug
	{
		public static void Log(Object message)
		{
			Console.WriteLine(message);
		}
	}

	// Kept in a file of the current folder, so that they last from one run to the next as on a phone.
	public static class PlayerPrefs
	{
		const String FileName = "PlayerPrefs.json";
		static readonly Dictionary<String, String> _values = File.Exists(FileName)
			? JsonSerializer.Deserialize<Dictionary<String, String>>(File.ReadAllText(FileName))
			: new Dictionary<String, String>();

		public static String GetString(String key)
		{
			String value;
			return _values.TryGetValue(key, out value) ? value : String.Empty;
		}

		public static void SetString(String key, String value)
		{
			_values[key] = value;
			File.WriteAllText(FileName, JsonSerializer.Serialize(_values));
		}
	}

	public class MonoBehaviour
	{
		static readonly List<IEnumerator> _coroutines = new List<IEnumerator>();

		public GameObject gameObject { get; internal set; }

		// Runs to the first yield now, and on by one yield a frame.
		public void StartCoroutine(IEnumerator routine)
		{
			// Every yield waits one frame here, whatever it yields. Unity honours
			// WaitForEndOfFrame and other instructions.
			if (routine.MoveNext())
			{
				_coroutines.Add(routine);
			}
		}

		internal static void ResumeCoroutines()
		{
			_coroutines.RemoveAll(routine => !routine.MoveNext());
		}
	}

	public class GameObject
	{
		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly List<GameObject> _objects = new List<GameObject>();
		readonly List<MonoBehaviour> _components = new List<MonoBehaviour>();
		readonly String _name;

		public GameObject(String name)
		{
			this._name = name;
			_objects.Add(this);
		}

		public static GameObject Find(String name)
		{
			return _objects.FindLast(o => o._name == name);
		}

		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T component = new T();
			component.gameObject = this;
			this._components.Add(component);
			MethodInfo awake = typeof(T).GetMethod("Awake", AnyInstance, Type.EmptyTypes);
			if (awake != null)
			{
				// Only Awake runs here, while Unity also calls OnEnable and later Start.
				awake.Invoke(component, null);
			}
			return component;
		}

		public void SendMessage(String methodName, Object value)
		{
			this.SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(String methodName, Object value, SendMessageOptions options)
		{
			Boolean received = false;
			foreach (MonoBehaviour component in this._components)
			{
				// A receiver must take one parameter here. Unity also calls a receiver that takes
				// none.
				MethodInfo method = component.GetType().GetMethod(methodName, AnyInstance);
				if (method != null)
				{
					method.Invoke(component, new Object[] { value });
					received = true;
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	// Unity's JNI bridge: each call goes to the phone's side, found by its Java class name, and nothing more.
	public class AndroidJavaClass
	{
		readonly Type _type;

		public AndroidJavaClass(String className)
		{
			this._type = Type.GetType(className, true);
		}

		public ReturnType CallStatic<ReturnType>(String methodName, params Object[] args)
		{
			return (ReturnType)this._type.GetMethod(methodName).Invoke(null, args);
		}
	}

	public abstract class AndroidJavaObject
	{
		public void Call(String methodName, params Object[] args)
		{
			this.Call<Object>(methodName, args);
		}

		public abstract ReturnType Call<ReturnType>(String methodName, params Object[] args);
	}
}
