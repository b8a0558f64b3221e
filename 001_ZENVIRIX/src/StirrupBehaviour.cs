/*
 * While active, two stirrup transforms copy the feet's world position and rotation every frame.
 * When deactivated, they are restored to their original local pose.
 */
using UnityEngine;

public class StirrupBehaviour : MonoBehaviour
{
	public Transform LeftStirrup;
	public Transform RightStirrup;

	private Transform LeftFootTr;
	private Transform RightFootTr;

	private bool bActive;

	Vector3 originalLocalPositionL;
	Vector3 originalLocalPositionR;

	Vector3 originalLocalRotationL;
	Vector3 originalLocalRotationR;

	void Start()
	{
		// Captured in Start, so calling Active(false) before Start runs restores zero vectors.
		originalLocalPositionL = LeftStirrup.localPosition;
		originalLocalPositionR = RightStirrup.localPosition;
		originalLocalRotationL = LeftStirrup.localEulerAngles;
		originalLocalRotationR = RightStirrup.localEulerAngles;
	}
	public void Active(bool active, Transform leftFootTr = null, Transform rightFootTr = null)
	{
		// The feet are replaced on every call. Active(true) without feet leaves Update doing
		// nothing.
		LeftFootTr = leftFootTr;
		RightFootTr = rightFootTr;

		bActive = active;

		if (!active)
		{
			LeftStirrup.localPosition = originalLocalPositionL;
			RightStirrup.localPosition = originalLocalPositionR;
			LeftStirrup.localEulerAngles = originalLocalRotationL;
			RightStirrup.localEulerAngles = originalLocalRotationR;
		}
	}

	void Update()
	{
		if (!bActive)
			return;

		if (LeftStirrup == null || RightStirrup == null)
			return;

		if (LeftFootTr == null || RightFootTr == null)
			return;

		LeftStirrup.position = LeftFootTr.position;
		RightStirrup.position = RightFootTr.position;

		// World angles are copied directly, so the stirrups match foot rotation with no offset.
		LeftStirrup.eulerAngles = LeftFootTr.eulerAngles;
		RightStirrup.eulerAngles = RightFootTr.eulerAngles;
	}
}
