using UnityEngine;

/// <summary>
/// Carries its object through a list of nodes on a Catmull-Rom curve, at an even pace per
/// segment, and takes each node's rotation on the way. Pause stops it where it is; Resume goes on.
/// </summary>
public class SplineInterpolator : MonoBehaviour
{
	Vector3[] positions;
	Quaternion[] rotations;
	float duration;
	float elapsed;
	bool running;
	bool paused;

	public bool IsRunning { get { return running; } }

	public void StartInterpolation(Transform[] nodes, float duration)
	{
		positions = new Vector3[nodes.Length];
		rotations = new Quaternion[nodes.Length];
		for (int i = 0; i < nodes.Length; ++i)
		{
			positions[i] = nodes[i].position;
			rotations[i] = nodes[i].rotation;
		}

		this.duration = Mathf.Max(duration, 0.0001f);
		elapsed = 0.0f;
		paused = false;
		running = nodes.Length > 0;
		Apply(0.0f);
	}

	public void Pause()
	{
		paused = true;
	}

	public void Resume()
	{
		paused = false;
	}

	void Update()
	{
		if (!running || paused)
			return;

		elapsed += Time.deltaTime;
		float t = Mathf.Clamp01(elapsed / duration);
		Apply(t);
		if (t >= 1.0f)
			running = false;
	}

	void Apply(float t)
	{
		int count = positions.Length;
		if (count == 1)
		{
			transform.position = positions[0];
			transform.rotation = rotations[0];
			return;
		}

		float scaled = t * (count - 1);
		int i = Mathf.Min((int)scaled, count - 2);
		float u = scaled - i;

		Vector3 p0 = positions[Mathf.Max(i - 1, 0)];
		Vector3 p1 = positions[i];
		Vector3 p2 = positions[i + 1];
		Vector3 p3 = positions[Mathf.Min(i + 2, count - 1)];

		float u2 = u * u;
		float u3 = u2 * u;
		transform.position = 0.5f * ((2.0f * p1)
			+ (p2 - p0) * u
			+ (2.0f * p0 - 5.0f * p1 + 4.0f * p2 - p3) * u2
			+ (3.0f * p1 - p0 - 3.0f * p2 + p3) * u3);
		transform.rotation = Quaternion.Slerp(rotations[i], rotations[i + 1], u);
	}
}
