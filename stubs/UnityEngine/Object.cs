// Stand-in for Unity's engine (UnityEngine), not Unity's code: objects, components and the
// script lifecycle, just what this game's scripts call, so that they build and run under .NET.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Base of everything in a scene. A destroyed object compares equal to null and tests false,
	/// as in Unity.
	/// </summary>
	public class Object
	{
		public string name;
		internal bool mb_destroyed;

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.mb_destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b)
			{
				return !a && !b;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Makes a new, active object in the loaded scene with the original's name and tag at the
		/// given place. The original stands for a prefab (kept inactive in a scene built in code);
		/// the clone holds none of its components.
		/// </summary>
		public static Object Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = new GameObject(original.name + "(Clone)");
			clone.tag = original.tag;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		bool mb_activeSelf = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Host.s_objects.Add(this);
		}

		public Transform transform
		{
			get { return (Transform)m_components[0]; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return mb_activeSelf; }
		}

		public bool activeInHierarchy
		{
			get { return mb_activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (mb_activeSelf == value)
			{
				return;
			}
			bool wasActive = activeInHierarchy;
			mb_activeSelf = value;
			if (wasActive != activeInHierarchy)
			{
				Host.ActiveChanged(this, value);
			}
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_components)
			{
				if (c is T && !c.mb_destroyed)
				{
					return (T)(object)c;
				}
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		Component AddComponent(Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!m_components.Exists(c => need.m_type.IsInstanceOfType(c)))
				{
					AddComponent(need.m_type);
				}
			}
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (!Host.s_building && activeInHierarchy && c is MonoBehaviour)
			{
				Host.Enable((MonoBehaviour)c);
			}
			return c;
		}

		void Attach(Component c)
		{
			c.m_gameObject = this;
			c.name = name;
			m_components.Add(c);
		}

		/// <summary>Active objects only, as in Unity.</summary>
		public static GameObject Find(string name)
		{
			return Host.s_objects.Find(go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Host.s_objects.Find(go => go.tag == tag && go.activeInHierarchy);
		}

		/// <summary>Calls the named method on every script of this object.</summary>
		internal void SendMessage(string methodName)
		{
			foreach (Component c in m_components.ToArray())
			{
				if (c is MonoBehaviour)
				{
					Host.Call((MonoBehaviour)c, methodName);
				}
			}
		}
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject
		{
			get { return m_gameObject; }
		}

		public Transform transform
		{
			get { return m_gameObject.transform; }
		}

		public string tag
		{
			get { return m_gameObject.tag; }
		}

		public T GetComponent<T>()
		{
			return m_gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		bool mb_enabled = true;

		public bool enabled
		{
			get { return mb_enabled; }
			set
			{
				if (mb_enabled == value)
				{
					return;
				}
				mb_enabled = value;
				MonoBehaviour script = this as MonoBehaviour;
				if (script != null && !Host.s_building && gameObject.activeInHierarchy)
				{
					if (value)
					{
						Host.Enable(script);
					}
					else
					{
						Host.Disable(script);
					}
				}
			}
		}
	}

	/// <summary>
	/// A script. The host calls Awake, OnEnable, Start, Update and OnDisable on it by name;
	/// Invoke and WaitForSeconds run on scaled time.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool mb_awoken, mb_onEnableCalled, mb_started;
		internal readonly List<KeyValuePair<double, string>> m_invokes = new List<KeyValuePair<double, string>>();
		internal readonly List<Coroutine> m_routines = new List<Coroutine>();

		public void Invoke(string methodName, float time)
		{
			m_invokes.Add(new KeyValuePair<double, string>(Time.s_time + time, methodName));
		}

		public void CancelInvoke()
		{
			m_invokes.Clear();
		}

		public void CancelInvoke(string methodName)
		{
			m_invokes.RemoveAll(call => call.Value == methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(routine);
			if (Host.Resume(this, c))
			{
				m_routines.Add(c);
			}
			return c;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Host.Call(this, methodName));
		}

		public void StopAllCoroutines()
		{
			m_routines.Clear();
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public sealed class Coroutine
	{
		internal readonly IEnumerator m_routine;
		internal double mf_resumeAt;
		internal int mi_frame;

		internal Coroutine(IEnumerator routine)
		{
			m_routine = routine;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float mf_seconds;

		public WaitForSeconds(float seconds)
		{
			mf_seconds = seconds;
		}
	}

	/// <summary>
	/// Place, turn and parent of an object. The position is in world space; a child does not
	/// follow its parent's moves.
	/// </summary>
	public sealed class Transform : Component, IEnumerable
	{
		Transform m_parent;
		readonly List<Transform> m_children = new List<Transform>();

		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;

		public Transform parent
		{
			get { return m_parent; }
			set
			{
				if (m_parent != null)
				{
					m_parent.m_children.Remove(this);
				}
				m_parent = value;
				if (value != null)
				{
					value.m_children.Add(this);
				}
			}
		}

		public void Rotate(Vector3 axis, float angle)
		{
			rotation = rotation * Quaternion.AngleAxis(angle, axis);
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		/// <summary>The children, as Unity's foreach over a Transform gives them.</summary>
		public IEnumerator GetEnumerator()
		{
			return m_children.ToArray().GetEnumerator();
		}
	}
}
