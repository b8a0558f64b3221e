using UnityEngine;

/// <summary>
/// Moves this object along the path given by the children of SplineRoot (in order), from the
/// first node to the last in Duration seconds, through its SplineInterpolator.
/// </summary>
public class SplineController : MonoBehaviour
{
	public GameObject SplineRoot;
	public float Duration = 10.0f;
	public bool AutoStart = true;

	[HideInInspector]
	public SplineInterpolator splineInterpolator;

	void Awake()
	{
		splineInterpolator = GetComponent<SplineInterpolator>();
		if (splineInterpolator == null)
			splineInterpolator = gameObject.AddComponent<SplineInterpolator>();
	}

	void Start()
	{
		if (AutoStart)
			FollowSpline();
	}

	public void FollowSpline()
	{
		if (SplineRoot == null)
			return;

		Transform root = SplineRoot.transform;
		Transform[] nodes = new Transform[root.childCount];
		for (int i = 0; i < nodes.Length; ++i)
			nodes[i] = root.GetChild(i);

		splineInterpolator.StartInterpolation(nodes, Duration);
	}
}
