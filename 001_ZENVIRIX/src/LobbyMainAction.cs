/*
 * Handles lobby input on the player's models. Dragging turns the character around its vertical
 * axis. Tapping the character or the vehicle starts a random idle animation, tapping the
 * background shows a particle effect for ten seconds, and tapping the flag opens the arena info
 * form. FixedUpdate also triggers a random character animation every 30 seconds. OnSelectCapture
 * must run when a drag begins, because it fetches the model and records the starting pointer
 * position that all later velocity is measured from.
 */
using System;
using UnityEngine;

public class LobbyMainAction : MonoBehaviour
{
	public ParticleSystem	lobbyFx;
	bool					bFxStart = false;

	bool					bCharacterAnim = false;
	LobbyMainForm			mRoot = null;

	public Transform		model = null;	// 드래그로 돌릴 대상 모델
	bool					mPressed = false;
	float					yAngle = 0f;
	public float			velocity = 0f;

	float					changeAnimTime = 30; 
	/// <summary>
	/// Because this starts at 28.5 against a 30-second threshold, the first random animation fires
	/// about 1.5 seconds after start.
	/// </summary>
	float					elasedTime = 28.5f; // 첫 화면 뛰고 30초 뒤에 Idle 모션

	public float			slideAngle = 20f;		// 슬라이드 패드 한칸당 플레이어 회전 각도

	/// <summary>
	/// This holds the pointer position at press time, normalized to 0..1 of the screen width and
	/// height.
	/// </summary>
	Vector2					mousePos = new Vector2(0, 0);
	public float resist = 1f;
	public void Init(LobbyMainForm root)
	{
		mRoot = root;
	}

	public void OnSelectCapture()
	{
		mPressed = true;
		model = Singleton<ModelManager>.Instance.MyCharacter.SkeletalGameObject.transform;
		// Dividing by the screen size and clamping keeps the value between 0 and 1 even if the
		// pointer is outside the window.
		mousePos.x = Mathf.Clamp01(Input.mousePosition.x / Screen.width);
		mousePos.y = Mathf.Clamp01(Input.mousePosition.y / Screen.height);
	}

	public void OnSelectRelease()
	{
		mPressed = false;
	}

	public void OnSelectCharacter()
	{
		AnimatorStateInfo info = Singleton<ModelManager>.Instance.MyCharacter.GetCurrentLobbyAnimatorInfo();
		// While a Stand1 or Stand2 variant is playing, no new trigger is sent, so that animation
		// is left to finish.
		if (info.shortNameHash == AnimationConstants.stringHash_Stand1 ||
		    info.shortNameHash == AnimationConstants.stringHash_Stand1HCBow ||
		    info.shortNameHash == AnimationConstants.stringHash_Stand1RCBow)
		{
			return;
		}
		
		if (info.shortNameHash == AnimationConstants.stringHash_Stand2 ||
		    info.shortNameHash == AnimationConstants.stringHash_Stand2HCBow ||
		    info.shortNameHash == AnimationConstants.stringHash_Stand2RCBow)
		{
			return;
		}
		

		// The integer Range excludes its upper bound, so this yields 0 to 3, one value per case.
		int randam = UnityEngine.Random.Range(0, 4);

		switch(randam)
		{
		case 0:
			Singleton<ModelManager>.Instance.MyCharacter.PlayAnimationByTrigger("Stand1Lobby");
			break;
		case 1:
			Singleton<ModelManager>.Instance.MyCharacter.PlayAnimationByTrigger("Stand2Lobby");
			break;
		case 2:
			Singleton<ModelManager>.Instance.MyCharacter.PlayAnimationByTrigger("Stand3Lobby");
			break;
		case 3:
			Singleton<ModelManager>.Instance.MyCharacter.PlayAnimationByTrigger("Stand4Lobby");
			break;
		}
	}

	public void OnSelectVehicle()
	{
		PlayerAnimationLobby comp = Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject.GetComponent<PlayerAnimationLobby>();
		
		AnimatorStateInfo info = comp.GetCurrentLobbyAnimatorStateInfo();
		
		int Equip = Animator.StringToHash("Equip"); // 기사 Idle
		int Idle1 = Animator.StringToHash("Idle1"); // 말 Idle

		// A tap does nothing while either the Equip state or the Idle1 state is already active.
		if (info.shortNameHash == Equip || info.shortNameHash == Idle1)
		{
			return;
		}

		// This yields 0 or 1, which picks between the two vehicle animations.
		int randam = UnityEngine.Random.Range(0, 2);

		if (randam == 0)
		{
			Singleton<ModelManager>.Instance.MyVechicle.PlayAnimation("Equip", 0f * 0.5f);
		}
		else
		{
			Singleton<ModelManager>.Instance.MyVechicle.PlayAnimation("Idle1", 0f * 0.5f);
		}
	}

	private void FixedUpdate()
	{
		// Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so this adds one step's
		// duration.
		elasedTime += Time.deltaTime;
		
		if (elasedTime > changeAnimTime)
		{
			OnSelectCharacter();
			elasedTime = 0f;
		}
		
		if (mPressed)
		{
			// 마우스 위치 추적
			velocity = mousePos.x - Mathf.Clamp01(Input.mousePosition.x / Screen.width);
		}
		else
		{
			if (velocity > 0f)
			{
				// After release, velocity decays linearly toward zero at resist per second. For
				// example, 0.1 with resist 1 reaches zero after 0.1 s.
				velocity = Mathf.Max(0f, velocity - resist * Time.deltaTime);
			}
			else
			{
				velocity = Mathf.Min(0f, velocity + resist * Time.deltaTime);
			}
		}

		ProcessJesuture();
	}

	private void ProcessJesuture()
	{
		if (!mPressed)
		{
			return;
		}

		if (model == null)
		{
			return;
		}
		
		// This damps velocity by three times the step length. With a 0.02 s step, 0.1 becomes
		// 0.094, and then yAngle grows by 0.094 × 20 = 1.88 degrees.
		velocity = velocity - (velocity * (Time.deltaTime * 3f));

		// yAngle accumulates and is never reset, so each drag continues from the angle the last
		// one left.
		yAngle += velocity * slideAngle;
		Vector3 rot = new Vector3(0f, yAngle, 0f);
		model.transform.localRotation = Quaternion.Euler(rot);
	}


	public void OnSelectBackGround()
	{
		if (bFxStart == true) return;

		lobbyFx.gameObject.SetActive(true);
		
		// Invoke calls StopEffect by name after 10 seconds. Until then, bFxStart blocks the effect
		// from being triggered again.
		Invoke("StopEffect", 10f);

		bFxStart = true;
	}

	void StopEffect()
	{
		lobbyFx.gameObject.SetActive(false);
		bFxStart = false;
	}

	public void OnSelectFlag()
	{
		// 로비에서 아레나 전투 정보 보기.
		
		if (Singleton<TutorialManager>.Instance.IsPlaying)
		{
			return;
		}
		
		StartCoroutine(UIManager.BaseScene.FadeShowForm(EFormType.ArenaInfoForm, false, null));
	}
}
