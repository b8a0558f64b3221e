/*
 * Holds path-following state: an array of points, a target index and position, and camera
 * references.
 */
using UnityEngine;

public class PathAgent : MonoBehaviour {
	Transform myTransform;
	NavMeshAgent agent;
	Vector3[] paths;
	public int targetPath;
	
	public Vector3 targetPos;
	Transform targetCamera;
	Transform mainCamera;
	
	bool isMove;
	
	public void MoveStart() {
	}
	
	public void MoveStop() {
	}
}
