// Stand-in for Unity's engine (UnityEngine), not Unity's code: the built-in components this
// game's scripts use. Nothing is drawn or played; each keeps the state the scripts set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A perspective camera whose view runs along its turned z axis.</summary>
	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>The active camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go ? go.GetComponent<Camera>() : null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float half = Screen.height / 2f;
			float scale = (float)Math.Tan(fieldOfView * Math.PI / 360) / half;
			Vector3 local = new Vector3((position.x - Screen.width / 2f) * scale, (position.y - half) * scale, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics
	{
		/// <summary>The nearest active sphere collider that the ray meets within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			bool hit = false;
			foreach (GameObject go in Host.s_objects)
			{
				SphereCollider sphere = go.GetComponent<SphereCollider>();
				if (!go.activeInHierarchy || sphere == null || !sphere.enabled)
				{
					continue;
				}
				Vector3 toRay = ray.origin - (go.transform.position + sphere.center);
				float b = Vector3.Dot(toRay, ray.direction);
				float disc = b * b - Vector3.Dot(toRay, toRay) + sphere.radius * sphere.radius;
				if (disc < 0)
				{
					continue;
				}
				float root = (float)Math.Sqrt(disc);
				float distance = -b - root >= 0 ? -b - root : -b + root;
				if (distance >= 0 && distance <= maxDistance && (!hit || distance < hitInfo.distance))
				{
					hit = true;
					hitInfo.transform = go.transform;
					hitInfo.distance = distance;
				}
			}
			return hit;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public sealed class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
	}

	/// <summary>Moves its object freely above the ground, which lies at y = 0.</summary>
	public sealed class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }

		public void Move(Vector3 motion)
		{
			Vector3 position = transform.position + motion;
			isGrounded = position.y <= 0;
			if (isGrounded)
			{
				position.y = 0;
			}
			transform.position = position;
		}
	}

	public sealed class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public sealed class GUIText : Behaviour
	{
		public string text = "";
		public Color color = new Color(1, 1, 1, 1);
	}

	/// <summary>A blank placeholder image of a given size.</summary>
	public class Texture : Object
	{
		public int width, height;

		public Texture(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public sealed class AnimationClip : Object
	{
	}

	public sealed class AnimationState
	{
		public float speed = 1f;
	}

	/// <summary>Plays one clip at a time by name; a clip's state is made when first asked for.</summary>
	public sealed class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();
		string ms_playing;

		public AnimationState this[string name]
		{
			get
			{
				if (!m_states.ContainsKey(name))
				{
					m_states[name] = new AnimationState();
				}
				return m_states[name];
			}
		}

		public bool Play(string animation)
		{
			ms_playing = animation;
			return true;
		}

		public void CrossFade(string animation)
		{
			ms_playing = animation;
		}

		public bool IsPlaying(string name)
		{
			return ms_playing == name;
		}
	}

	public sealed class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	/// <summary>AddComponent adds the named component first when the object lacks it.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type m_type;

		public RequireComponent(Type requiredComponent)
		{
			m_type = requiredComponent;
		}
	}
}
