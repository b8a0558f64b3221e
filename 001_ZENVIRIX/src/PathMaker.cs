/*
 * Draws an aim line straight out from the main camera's screen center. It turns red and ends at
 * the hit point when the ray within 100 units strikes a collider that AnyEnemy's creature
 * recognizes; otherwise it is green and 40 units long. The line starts 15 units along the ray.
 */
using UnityEngine;

public class PathMaker : MonoBehaviour
{
	private Material mLineMaterial;
	private LineRenderer mLineRenderer;
	
	public float TimeScale					= 1f;

	void Start ()
	{
		mLineRenderer = gameObject.GetComponent<LineRenderer>();
		// Disabling the component stops FixedUpdate, so the renderer is never used while null.
		if (mLineRenderer == null)
		{
			enabled = false;
			return;
		}		
	}
	
	void FixedUpdate () 
	{
		//	LINE RENDERER
		
		RaycastHit hit = new RaycastHit();
		
		if (null == Camera.main)
		{
			return;
		}
		
		Ray ray = Camera.main.ScreenPointToRay(new Vector3(Camera.main.pixelWidth * 0.5f, Camera.main.pixelHeight * 0.5f, 0));
		
		mLineRenderer.SetWidth(0.1f, 0.1f);
		mLineRenderer.SetVertexCount(2);
		mLineRenderer.SetPosition(0, ray.GetPoint(15f));
		
		if (Physics.Raycast (ray, out hit, 100f))
		{
			var colliderInfo = Singleton<PlayerManager>.Instance.AnyEnemy.Creature.ContainCollider(hit.collider);
			
			if (null != colliderInfo)
			{
				mLineRenderer.SetColors(Color.red, Color.red);
				mLineRenderer.SetPosition(1, hit.point);
			}
			else
			{
				mLineRenderer.SetColors(Color.green, Color.green);
				mLineRenderer.SetPosition(1, ray.GetPoint(40f));
			}
		}
		else
		{
			mLineRenderer.SetColors(Color.green, Color.green);
			mLineRenderer.SetPosition(1, ray.GetPoint(40f));
		}		
	}
	
	void LateUpdate()
	{
	}
}
