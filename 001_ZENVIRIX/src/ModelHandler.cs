/*
 * Keeps a model parented under a hidden LinkPoint object that copies a given transform, and sets
 * reaction triggers on the model's Animator. SetLinkPoint should run before SetModel, because
 * SetModel reparents the model under LinkPoint and resets its local transform. Update must be
 * called from outside each frame. It manages a rotation tween back to the saved rotation and the
 * timing of idle intervals.
 */
using UnityEngine;

public class ModelHandler
{
	private const string LinkObjectName = "LinkPoint";

	private bool isIdlePlaying = false;
	
	private bool isPlaying = false;

	private bool isRotating = false;

	private GameObject LinkPoint				= null;
	private GameObject model					= null;
	private TweenRotation rotationTweener		= null;

	private Quaternion initalData				= Quaternion.identity;

	private float idleAniTime					= 0f;
	private float deltaTime						= 0f;

	private float oldAxis						= 0f;
	
	private Animator animator					= null;

	public ModelHandler(string tag)
	{
		// LinkPoint starts inactive and has a 0.6-second rotation tween. The tag passed in must be
		// defined in the project, or Unity rejects the assignment.
		LinkPoint = new GameObject(LinkObjectName);
		LinkPoint.tag = tag;

		SkeletalModel.InitializeTransform(LinkPoint.transform);
		
		rotationTweener = LinkPoint.AddComponent<TweenRotation>();
		rotationTweener.duration = 0.6f;

		LinkPoint.SetActive(false);
	}

	public void SetLinkPoint(Transform tm_)
	{
		LinkPoint.SetActive(true);
		LinkPoint.transform.position = tm_.position;
		LinkPoint.transform.rotation = tm_.rotation;
		LinkPoint.transform.localScale = tm_.localScale;
		// Setting from and to to the same angles means the tween cannot move the point before
		// Update configures it.
		rotationTweener.from = LinkPoint.transform.eulerAngles;
		rotationTweener.to = LinkPoint.transform.eulerAngles;

		// This is the rotation the tween returns to in Update.
		initalData = tm_.rotation;
	}

	public void SetModel(GameObject modelObject)
	{
		modelObject.transform.parent = LinkPoint.transform;
		SkeletalModel.InitializeTransform(modelObject.transform);
		// The first idle interval falls due 10 seconds after a model is attached.
		idleAniTime = Time.time + 10f;
		
		animator = modelObject.GetComponent<Animator>();
			
		model = modelObject;
	}

	public void UnLinkModel()
	{
		if (LinkPoint != null)
		{
			// DetachChildren unparents every child of LinkPoint, not only the tracked model.
			LinkPoint.transform.DetachChildren();
		}
		
		model = null;
	}

	public void Rotate(float yAngle_)
	{
	}

	public void Update()
	{
		if (LinkPoint == null)
		{
			return;
		}
		
		// A frame is skipped when a click targets any object other than the InputManager's own
		// object.
		if (UnitySingletonPersistent<InputManager>.Instance.inputState == InputState.Click &&
			UnitySingletonPersistent<InputManager>.Instance.GetEventTargetObj != UnitySingletonPersistent<InputManager>.Instance.gameObject)
		{
			return;
		}
		
		if (isPlaying == true)
		{
			// The handler waits until the tween component has disabled itself, then clears the
			// playing and rotating flags.
			if (rotationTweener.enabled == false)
			{
				isPlaying = false;
				isRotating = false;
				deltaTime = 0f;
			}

			return;
		}

		if (isRotating == true && Input.GetMouseButtonUp(0))
		{
			rotationTweener.enabled = true;
			rotationTweener.from = LinkPoint.transform.rotation.eulerAngles;
			rotationTweener.to = initalData.eulerAngles;
			
			rotationTweener.ResetToBeginning();
			rotationTweener.PlayForward();
			
			isRotating = false;
			isPlaying = true;
			deltaTime = 0f;
		}
		else
		{
			if (idleAniTime < Time.time)
			{
				isIdlePlaying = true;
				// The next idle time falls between 5 and 15 seconds from now.
				idleAniTime = Time.time + 5f + Random.Range(0f, 10f);
			}
		}
	}
	
	public void PlayReaction()
	{
		isIdlePlaying = false;
		// A reaction postpones the next idle time by 5 to 15 seconds.
		idleAniTime = Time.time + 5f + Random.Range(0f, 10f);
		
		string name = string.Empty;
		// The trigger depends on which shared model is held. If the model is neither the vehicle
		// nor the character, name stays empty and no trigger is set.
		if (model == Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject)
		{
			name = "StandReaction1";
		}
		else if (model == Singleton<ModelManager>.Instance.MyCharacter.SkeletalGameObject)
		{
			name = "StandReaction2";
		}

		if (animator != null && !string.IsNullOrEmpty(name))
		{
			animator.SetTrigger(name);
		}
	}
	
	public void PlayReactionEnd()
	{
		if (animator != null)
		{
			animator.SetTrigger("Stand");
		}
	}

}
