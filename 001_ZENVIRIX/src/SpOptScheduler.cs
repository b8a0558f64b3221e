/*
 * Unity component whose Start and Update methods are empty.
 */
using UnityEngine;

public class SpOptScheduler : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
