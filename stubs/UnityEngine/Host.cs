// Stand-in for Unity's engine (UnityEngine), not Unity's code: the player loop that Unity runs
// and the host's controls (scenes in build order, frames, input, reset) for the example and tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly List<KeyValuePair<string, Action>> s_scenes = new List<KeyValuePair<string, Action>>();
		static List<KeyValuePair<FieldInfo, object>> s_firstValues;
		static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();
		internal static bool s_building;
		internal static int s_frame;
		internal static int s_pendingLoad = -1;

		/// <summary>Set by Application.Quit.</summary>
		public static bool quitRequested { get; internal set; }

		/// <summary>How many scenes have loaded, a reload of the same scene included.</summary>
		public static int scenesLoaded { get; private set; }

		/// <summary>Exceptions thrown by scripts: logged and kept, and the game goes on as in Unity.</summary>
		public static readonly List<Exception> errors = new List<Exception>();

		/// <summary>Adds a scene to the build order; build makes its objects.</summary>
		public static void AddScene(string name, Action build)
		{
			s_scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		internal static int SceneIndex(string name)
		{
			return s_scenes.FindIndex(s => s.Key == name);
		}

		/// <summary>Loads the first scene in build order, as the player does at start.</summary>
		public static void LoadFirstScene()
		{
			Load(0);
		}

		/// <summary>
		/// One frame: Start for new scripts, Update, due Invokes, coroutines, then a scene load
		/// asked for during the frame.
		/// </summary>
		public static void Step(float seconds)
		{
			s_frame++;
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.s_time += Time.deltaTime;
			List<MonoBehaviour> scripts = Scripts();
			foreach (MonoBehaviour mb in scripts)
			{
				if (Live(mb) && !mb.mb_started)
				{
					mb.mb_started = true;
					Call(mb, "Start");
				}
			}
			foreach (MonoBehaviour mb in scripts)
			{
				if (Live(mb) && mb.mb_started)
				{
					Call(mb, "Update");
				}
			}
			foreach (MonoBehaviour mb in scripts)
			{
				foreach (KeyValuePair<double, string> call in mb.m_invokes.ToArray())
				{
					if (!mb.mb_destroyed && call.Key <= Time.s_time + 1e-6 && mb.m_invokes.Remove(call))
					{
						Call(mb, call.Value);
					}
				}
			}
			foreach (MonoBehaviour mb in scripts)
			{
				foreach (Coroutine c in mb.m_routines.ToArray())
				{
					if (c.mi_frame != s_frame && mb.gameObject.activeInHierarchy && !Resume(mb, c))
					{
						mb.m_routines.Remove(c);
					}
				}
			}
			Input.s_released = false;
			Input.s_keysDown.Clear();
			if (s_pendingLoad >= 0)
			{
				int index = s_pendingLoad;
				s_pendingLoad = -1;
				Load(index);
			}
		}

		/// <summary>
		/// The mouse at a screen point; letting go of a held button counts as its release in the
		/// next frame.
		/// </summary>
		public static void SetMouse(float x, float y, bool held)
		{
			Input.s_mousePosition = new Vector3(x, y, 0);
			Input.s_released |= Input.s_held && !held;
			Input.s_held = held;
		}

		/// <summary>A key pressed; GetKeyDown gives it in the next frame.</summary>
		public static void PressKey(KeyCode key)
		{
			Input.s_keysDown.Add(key);
		}

		public static void SetAxis(string axisName, float value)
		{
			Input.s_axes[axisName] = value;
		}

		/// <summary>Names of the loaded scene's active objects, in the order they were made.</summary>
		public static List<string> ActiveObjectNames()
		{
			List<GameObject> active = s_objects.FindAll(go => go.activeInHierarchy);
			return active.ConvertAll(go => go.name);
		}

		public static IEnumerable<KeyValuePair<string, object>> Prefs()
		{
			return PlayerPrefs.s_prefs;
		}

		/// <summary>
		/// Back to a fresh start: no scenes, no objects, every static field of the game and the
		/// stand-ins to the value it had at the first reset.
		/// </summary>
		public static void Reset()
		{
			if (s_firstValues == null)
			{
				s_firstValues = new List<KeyValuePair<FieldInfo, object>>();
				foreach (Type type in typeof(Host).Assembly.GetTypes())
				{
					if (type.IsGenericTypeDefinition || type == typeof(Host))
					{
						continue;
					}
					foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (!field.IsLiteral && !field.IsInitOnly)
						{
							s_firstValues.Add(new KeyValuePair<FieldInfo, object>(field, Copy(field.GetValue(null))));
						}
					}
				}
			}
			foreach (KeyValuePair<FieldInfo, object> first in s_firstValues)
			{
				first.Key.SetValue(null, Copy(first.Value));
			}
			foreach (GameObject go in s_objects)
			{
				Destroy(go);
			}
			s_objects.Clear();
			s_scenes.Clear();
			errors.Clear();
			s_building = false;
			s_frame = 0;
			s_pendingLoad = -1;
			quitRequested = false;
		}

		/// <summary>A new array, list or dictionary with the same items; any other value as it is.</summary>
		static object Copy(object value)
		{
			if (value is Array)
			{
				return ((Array)value).Clone();
			}
			if (!(value is IList) && !(value is IDictionary))
			{
				return value;
			}
			object copy = Activator.CreateInstance(value.GetType());
			if (value is IList)
			{
				foreach (object item in (IList)value)
				{
					((IList)copy).Add(item);
				}
			}
			else
			{
				foreach (DictionaryEntry entry in (IDictionary)value)
				{
					((IDictionary)copy)[entry.Key] = entry.Value;
				}
			}
			return copy;
		}

		static void Load(int index)
		{
			foreach (MonoBehaviour mb in Scripts())
			{
				Disable(mb);
			}
			foreach (GameObject go in s_objects)
			{
				Destroy(go);
			}
			s_objects.Clear();
			scenesLoaded++;
			Application.loadedLevel = index;
			Application.loadedLevelName = s_scenes[index].Key;
			s_building = true;
			try
			{
				s_scenes[index].Value();
			}
			finally
			{
				s_building = false;
			}
			foreach (GameObject go in s_objects.ToArray())
			{
				foreach (Component c in go.m_components.ToArray())
				{
					if (c is MonoBehaviour && go.activeInHierarchy)
					{
						Enable((MonoBehaviour)c);
					}
				}
			}
		}

		static void Destroy(GameObject go)
		{
			go.mb_destroyed = true;
			foreach (Component c in go.m_components)
			{
				c.mb_destroyed = true;
			}
		}

		/// <summary>Removes one component, as Object.Destroy does at the end of the frame.</summary>
		internal static void Destroy(Component c)
		{
			c.mb_destroyed = true;
			c.gameObject.m_components.Remove(c);
		}

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in s_objects.ToArray())
			{
				foreach (Component c in go.m_components)
				{
					if (c is MonoBehaviour)
					{
						scripts.Add((MonoBehaviour)c);
					}
				}
			}
			return scripts;
		}

		static bool Live(MonoBehaviour mb)
		{
			return !mb.mb_destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		internal static void ActiveChanged(GameObject go, bool active)
		{
			if (s_building)
			{
				return;
			}
			foreach (Component c in go.m_components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null)
				{
					continue;
				}
				if (active)
				{
					Enable(mb);
				}
				else
				{
					Disable(mb);
					mb.m_routines.Clear();
				}
			}
			foreach (Transform child in go.transform)
			{
				if (child.gameObject.activeSelf)
				{
					ActiveChanged(child.gameObject, active);
				}
			}
		}

		/// <summary>Awake the first time, then OnEnable when the script is enabled.</summary>
		internal static void Enable(MonoBehaviour mb)
		{
			if (!mb.mb_awoken)
			{
				mb.mb_awoken = true;
				Call(mb, "Awake");
			}
			if (mb.enabled && !mb.mb_onEnableCalled && mb.gameObject.activeInHierarchy)
			{
				mb.mb_onEnableCalled = true;
				Call(mb, "OnEnable");
			}
		}

		internal static void Disable(MonoBehaviour mb)
		{
			if (mb.mb_onEnableCalled)
			{
				mb.mb_onEnableCalled = false;
				Call(mb, "OnDisable");
			}
		}

		/// <summary>Runs a coroutine to its next yield; false once it has ended.</summary>
		internal static bool Resume(MonoBehaviour mb, Coroutine c)
		{
			if (Time.s_time + 1e-6 < c.mf_resumeAt)
			{
				return true;
			}
			c.mi_frame = s_frame;
			try
			{
				if (!c.m_routine.MoveNext())
				{
					return false;
				}
			}
			catch (Exception e)
			{
				Log(e);
				return false;
			}
			WaitForSeconds wait = c.m_routine.Current as WaitForSeconds;
			c.mf_resumeAt = Time.s_time + (wait != null ? wait.mf_seconds : 0);
			return true;
		}

		/// <summary>Calls a script's method without arguments by name, as Unity's messages do.</summary>
		internal static object Call(MonoBehaviour mb, string methodName)
		{
			string key = mb.GetType().FullName + "." + methodName;
			MethodInfo method;
			if (!s_methods.TryGetValue(key, out method))
			{
				for (Type type = mb.GetType(); type != null && method == null; type = type.BaseType)
				{
					method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				s_methods[key] = method;
			}
			try
			{
				return method == null ? null : method.Invoke(mb, null);
			}
			catch (TargetInvocationException e)
			{
				Log(e.InnerException);
				return null;
			}
		}

		static void Log(Exception e)
		{
			errors.Add(e);
			Debug.Log(e.GetType().Name + ": " + e.Message);
		}
	}
}
