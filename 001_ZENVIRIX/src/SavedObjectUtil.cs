using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Objects kept across scene loads. Each one is remembered, so that a restart can destroy them all
/// before the first scene is loaded again.
/// </summary>
public static class SavedObjectUtil
{
	static readonly List<GameObject> savedObjects = new List<GameObject>();

	/// <summary>
	/// Keeps the object (a component keeps its whole GameObject) across scene loads.
	/// </summary>
	public static void CallDontDestoryOnLoad(Object obj)
	{
		GameObject go = obj as GameObject;
		if (go == null && obj is Component)
			go = ((Component)obj).gameObject;
		if (go == null)
			return;

		// Only a root object is kept (a pooled object is taken out of its pool's root).
		go.transform.SetParent(null);
		Object.DontDestroyOnLoad(go);
		if (!savedObjects.Contains(go))
			savedObjects.Add(go);
	}

	/// <summary>
	/// Destroys every kept object that is still alive and forgets them.
	/// </summary>
	public static void DestoryAll()
	{
		foreach (GameObject go in savedObjects)
		{
			if (go != null)
				Object.Destroy(go);
		}
		savedObjects.Clear();
	}
}
