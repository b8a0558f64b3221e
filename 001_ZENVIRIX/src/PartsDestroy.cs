/*
 * A part stays hidden under partParent until DestroyPart detaches it, shows it and hides drawing.
 * While its Animation plays, the part eases back toward local zero, and it hides itself once the
 * animation stops.
 */
using UnityEngine;

public class PartsDestroy : MonoBehaviour {
	public Transform partParent;
	public GameObject drawing;
	Animation Anim;
	GameObject go;
	Transform tr;
	
	void Awake() {
		Anim = GetComponent<Animation>();
		go = gameObject;
		tr = transform;
	}
	
	void Start () {
		go.SetActive(false);
		transform.parent = partParent;
	}
	
	void Update () {
		if(!Anim.isPlaying) {
			go.SetActive(false);
				
			return;
		}
			
		Vector3 localPos = tr.localPosition;
		Vector3 rot = tr.localRotation.eulerAngles;
		// Each frame removes about a deltaTime fraction of the remaining angle and offset.
		tr.localRotation = Quaternion.Euler(new Vector3(Mathf.LerpAngle(rot.x, 0, Time.deltaTime), Mathf.LerpAngle(rot.y, 0, Time.deltaTime), Mathf.LerpAngle(rot.z, 0, Time.deltaTime)));
		tr.localPosition = new Vector3(Mathf.Lerp(localPos.x, 0, Time.deltaTime), Mathf.Lerp(localPos.y, 0, Time.deltaTime), Mathf.Lerp(localPos.z, 0, Time.deltaTime));
	}
	
	public void DestroyPart() {
		go.SetActive(true);
		
		transform.parent = null;
		
		drawing.SetActive(false);
	}
}
