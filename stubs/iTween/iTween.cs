// Stand-in for the iTween tweening plug-in, not its code: MoveTo, RotateTo and FadeTo really move
// over time, then call OnComplete by name on OnCompleteTarget. Written from this game's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One running tween, kept as a component on the tweened object as iTween does. Keys are read
/// without regard to case: x, y, z, path, time, delay, easetype, alpha or a, oncomplete,
/// oncompletetarget, ignoretimescale.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutSine
	}

	string ms_method;
	Hashtable m_args;
	float mf_time, mf_delay, mf_elapsed;
	bool mb_running;
	Vector3[] m_path;
	Quaternion m_fromRotation, m_toRotation;
	float mf_fromAlpha, mf_toAlpha;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[((string)args[i]).ToLowerInvariant()] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, "move", args);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, "rotate", args);
	}

	/// <summary>Fades the colour of the object's GUITexture or GUIText.</summary>
	public static void FadeTo(GameObject target, Hashtable args)
	{
		Launch(target, "fade", args);
	}

	/// <summary>Stops every tween in the scene without calling OnComplete.</summary>
	public static void Stop()
	{
		foreach (GameObject go in Host.s_objects)
		{
			foreach (iTween tween in Tweens(go))
			{
				Host.Destroy(tween);
			}
		}
	}

	static List<iTween> Tweens(GameObject go)
	{
		List<iTween> tweens = new List<iTween>();
		foreach (Component c in go.m_components)
		{
			if (c is iTween)
			{
				tweens.Add((iTween)c);
			}
		}
		return tweens;
	}

	static void Launch(GameObject target, string method, Hashtable args)
	{
		// A new tween replaces a running one of the same kind on the same object.
		foreach (iTween old in Tweens(target))
		{
			if (old.ms_method == method && old.mb_running)
			{
				Host.Destroy(old);
			}
		}
		iTween tween = target.AddComponent<iTween>();
		tween.ms_method = method;
		tween.m_args = args;
		tween.mf_time = Number("time", args, 1f);
		tween.mf_delay = Number("delay", args, 0f);
	}

	static float Number(string key, Hashtable args, float value)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : value;
	}

	void Update()
	{
		mf_elapsed += m_args.ContainsKey("ignoretimescale") && (bool)m_args["ignoretimescale"] ? Time.unscaledDeltaTime : Time.deltaTime;
		if (mf_elapsed < mf_delay)
		{
			return;
		}
		if (!mb_running)
		{
			mb_running = true;
			Begin();
		}
		float t = mf_time > 0 ? Math.Min(1f, (mf_elapsed - mf_delay) / mf_time) : 1f;
		Apply(Equals(m_args["easetype"], EaseType.easeOutSine) ? (float)Math.Sin(t * Math.PI / 2) : t);
		if (t < 1f)
		{
			return;
		}
		Host.Destroy(this);
		if (m_args.ContainsKey("oncomplete"))
		{
			GameObject target = m_args.ContainsKey("oncompletetarget") ? (GameObject)m_args["oncompletetarget"] : gameObject;
			target.SendMessage((string)m_args["oncomplete"]);
		}
	}

	void Begin()
	{
		if (ms_method == "move")
		{
			Vector3 from = transform.position;
			List<Vector3> path = new List<Vector3> { from };
			if (m_args.ContainsKey("path"))
			{
				path.AddRange((Vector3[])m_args["path"]);
			}
			else
			{
				path.Add(new Vector3(Number("x", m_args, from.x), Number("y", m_args, from.y), Number("z", m_args, from.z)));
			}
			m_path = path.ToArray();
		}
		else if (ms_method == "rotate")
		{
			m_fromRotation = transform.rotation;
			m_toRotation = Quaternion.Euler(Number("x", m_args, 0), Number("y", m_args, 0), Number("z", m_args, 0));
		}
		else
		{
			mf_fromAlpha = Colour().a;
			mf_toAlpha = Number("alpha", m_args, Number("a", m_args, mf_fromAlpha));
		}
	}

	void Apply(float t)
	{
		if (ms_method == "move")
		{
			// Along the path's straight legs, each leg taking an equal share of the time.
			float leg = t * (m_path.Length - 1);
			int i = Math.Min((int)leg, m_path.Length - 2);
			transform.position = Vector3.Lerp(m_path[i], m_path[i + 1], leg - i);
		}
		else if (ms_method == "rotate")
		{
			transform.rotation = Quaternion.Lerp(m_fromRotation, m_toRotation, t);
		}
		else
		{
			Color colour = Colour();
			colour.a = mf_fromAlpha + (mf_toAlpha - mf_fromAlpha) * t;
			GUITexture texture = GetComponent<GUITexture>();
			GUIText text = GetComponent<GUIText>();
			if (texture != null)
			{
				texture.color = colour;
			}
			if (text != null)
			{
				text.color = colour;
			}
		}
	}

	Color Colour()
	{
		GUITexture texture = GetComponent<GUITexture>();
		GUIText text = GetComponent<GUIText>();
		return texture != null ? texture.color : text != null ? text.color : new Color(1, 1, 1, 1);
	}
}
