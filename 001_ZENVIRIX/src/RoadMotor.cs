/*
 * Moves every transform in obj right each frame. When the front one has moved size past its
 * starting x, it is shifted back by three sizes and rotated to the end of the array, so the row
 * loops.
 */
using UnityEngine;

public class RoadMotor : MonoBehaviour {

	public Transform[] obj;
	
	public float speed;
	
	public float size;
	
	private float start;
	
	private Transform front;
	
	void Start () {
		start = obj[0].localPosition.x;
		front = obj[0];
	}
	
	void Update () {
		Vector3 motDir = Vector3.right * Time.deltaTime * speed;
		
		foreach(Transform tr in obj)
		{
			tr.localPosition += motDir;
		}
		
		if(obj[0].localPosition.x >= start+size)
		{
			obj[0].localPosition += (Vector3.left * (size*3));
			
			Transform pTr = obj[0];
			
			for(int i=0; i<obj.Length-1; i++)
			{
				obj[i] = obj[i+1];
			}
			
			obj[obj.Length-1] = pTr;
		}		
	}
}
