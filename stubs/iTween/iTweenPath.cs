// Stand-in for iTween's path component (iTweenPath), not its code: a named list of nodes that
// iTween.MoveTo can follow.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	static Dictionary<string, iTweenPath> s_paths = new Dictionary<string, iTweenPath>();

	void OnEnable()
	{
		s_paths[pathName] = this;
	}

	public static Vector3[] GetPath(string requestedName)
	{
		return s_paths[requestedName].nodes.ToArray();
	}

	public static Vector3[] GetPathReversed(string requestedName)
	{
		Vector3[] path = GetPath(requestedName);
		System.Array.Reverse(path);
		return path;
	}
}
