using UnityEngine;

public class PlayerFragileParts : MonoBehaviour
{
    public enum PartsGroupingType
    {
        MAIN_PART,
		SUB_PART
    }
	
	private bool mIsPlayed;

    public string FragilePartsName = string.Empty;
    public float MaxHP;
    public PartsGroupingType GroupingType;
	public PlayerFragileParts[] SubFragileParts = new PlayerFragileParts[0];

	public GameObject DrawMeshObject;
	public GameObject CollisionMeshObject;
    public GameObject FragileMeshObject;
    public GameObject AnimationMeshObject;

	public Renderer  DrawingMeshRenderer;
	public Renderer  AnimationMeshRenderer;

    public Animation FragileAnimation;

	private void Awake()
	{
	}

    private void  Start()
	{
		if (AnimationMeshObject != null)
		{
			FragileAnimation = AnimationMeshObject.GetComponent<Animation>();
		}

		// Stays disabled so Update does not run until StartToBreak turns it on.
		enabled = false;
	}
	
	/// <summary>
	/// Swaps the intact and collision meshes for the fragile mesh, plays the break animation and
	/// breaks every sub part the same way.
	/// </summary>
	public void StartToBreak()
	{
		this.enabled = true;
		if(DrawMeshObject != null)
			DrawMeshObject.SetActive(false);
		
		if(CollisionMeshObject != null)
			CollisionMeshObject.SetActive(false);
		
		if(FragileMeshObject != null)
			FragileMeshObject.SetActive(true);
		
		// FragileAnimation is set in Start only when AnimationMeshObject is assigned, so it is
		// played only when present.
		if(FragileAnimation != null)
			FragileAnimation.Play();
		
		for (int i = 0; i< SubFragileParts.Length; ++i)
        {
            SubFragileParts[i].StartToBreak();
        }

        mIsPlayed = true;
    }

    void Update()
    {
		// Reads FragileAnimation; once it stops (or if there is none), the part and
		// all its sub parts are hidden.
		if(FragileAnimation == null || !FragileAnimation.isPlaying)
		{
	        for (int i = 0; i < SubFragileParts.Length; ++i)
	        {
	            SubFragileParts[i].gameObject.SetActive(false);
	        }
	        gameObject.SetActive(false);
		}
    }
}
