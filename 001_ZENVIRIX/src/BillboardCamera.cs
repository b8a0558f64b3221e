using UnityEngine;

// Indicates where the text/image is facing.
public class BillboardCamera : MonoBehaviour 
{
	public Transform FacingCamera;
	
	[SerializeField]
	public Vector3 RelativeAngle = Vector3.zero;
	[SerializeField]
	public Vector3 FacingDirection = Vector3.up;

	/// <summary>
	/// Falls back to Camera.main when no target is assigned.
	/// </summary>
	private void Start() 
	{
		if (FacingCamera == null) 
			FindFacingCamera();
		
		transform.localRotation = Quaternion.identity;
	}
	
	private void FindFacingCamera() 
	{
		Camera camera = Camera.main;
		if (camera != null) 
        {
			FacingCamera = camera.transform;
		}
	}
	
	private void LateUpdate () 
	{
		// Retries Camera.main every frame until a camera exists, and skips rotating on those
		// frames.
		if (FacingCamera == null) 
		{
			FindFacingCamera();
			return;
		}
	
		// LateUpdate runs after all Update calls, so this uses the camera position as moved this
		// frame.
		Quaternion lateRotation = Quaternion.LookRotation(FacingCamera.position - transform.position);

		// Relative Angle 만큼 떨어진 각도로  Facing 하는 방향을 회전.
		// RelativeAngle이 0,0,0이 면 1:1로 Facing 한다
		lateRotation *= Quaternion.Euler(RelativeAngle);
		// Sets the world rotation directly, so the parent's rotation has no effect.
		transform.eulerAngles = lateRotation.eulerAngles;
	}
}
