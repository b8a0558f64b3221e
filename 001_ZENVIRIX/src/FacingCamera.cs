using UnityEngine;

/// <summary>
/// Turns a rider's head toward the main camera (the lobby and the screens that show the rider).
/// The head only turns while the camera is within MaxAngle of where the body faces; battle scenes
/// switch the component off.
/// </summary>
public class FacingCamera : MonoBehaviour
{
	public float MaxAngle = 60.0f;

	Transform head;
	Transform cameraTransform;

	/// <summary>
	/// Finds the head bone and the camera again (a new skeleton or scene may have come).
	/// </summary>
	public void Init()
	{
		head = FindHead(transform);
		cameraTransform = (Camera.main != null) ? Camera.main.transform : null;
	}

	static Transform FindHead(Transform bone)
	{
		if (bone.name.EndsWith("Bip001 Head"))
			return bone;

		for (int i = 0; i < bone.childCount; ++i)
		{
			Transform found = FindHead(bone.GetChild(i));
			if (found != null)
				return found;
		}
		return null;
	}

	void LateUpdate()
	{
		if (head == null || cameraTransform == null)
			return;

		Vector3 toCamera = cameraTransform.position - head.position;
		if (toCamera.sqrMagnitude < 0.0001f)
			return;

		// Runs after the animation has posed the head for this frame.
		if (Vector3.Angle(transform.forward, toCamera) <= MaxAngle)
			head.rotation = Quaternion.LookRotation(toCamera, transform.up);
	}
}
