/*
 * Runs a timed loading animation in which a background slides back, a plane fades in and the
 * player's character, borrowed from its usual parent, rides a model from one point to another.
 * PlayLoadingAnim starts it: it records the background's start position, shows the animation
 * object, reparents the character under Model and applies this screen's light setting. Update then
 * drives every motion from one progress value between 0 and 1. Past 0.9, UnlinkCharacter hands the
 * character back and resets the light. The bCharLink flag makes that hand-back happen once per
 * play.
 */
using UnityEngine;

public class ArenaLoading : MonoBehaviour
{
	public Transform prevCharacterParent;
	public Transform BackGround;
	public Transform PlayerAnim;
	public Renderer glow;
	public Renderer alphaAnimPlane;
	public Transform Model;
	
	public Transform start;
	public Transform end;
	
	public float BackDistance = 30f;
	public float PlayTime = 1.0f;
	
	private bool bStart = false;
	private float periodTime;
	private float elaspedTime = 0.0f;
	
	public DrawCustomSetting.DirectionLightInfo lightInfo;
	
	[Range(1, 10)]
	public int additiveSpeed = 5;
	
	private bool bCharLink = false;
	private VehicleModel playerVehicle;
	private SkeletalModel cmodel;
	
	private Material loadingMaterial;
	Vector3 backStartPosition;
	
	private void Awake () 
	{
		NGUITools.SetActive(PlayerAnim.gameObject, false);
		glow.enabled = false;
		
		// Reading material gives this renderer its own material instance, which SetImage later
		// writes to, so Awake must run before SetImage.
		loadingMaterial = BackGround.GetComponent<Renderer>().material;
	}
	
	public void SetImage(Texture2D tex)
	{
		loadingMaterial.SetTexture(ShaderPropertyIDs._MainTex, tex);
	}

	public void PlayLoadingAnim(float delayTime)
	{
		bStart = true;
		elaspedTime = 0f;
		
		periodTime = delayTime;
		
		backStartPosition = BackGround.localPosition;
		
		NGUITools.SetActive(PlayerAnim.gameObject, true);		
		SetCharacter();
		
		UnitySingleton<MapEngine>.I.SetLightSetting(lightInfo);

        playLoadingSound();
	}
	
	// Update is called once per frame
	private void Update () 
	{
		if(!bStart)
			return;	
		
		elaspedTime += Time.deltaTime;
		// Example: with periodTime 2 and 1 second elapsed, percent is 0.5 and the background sits
		// 15 units back at the default BackDistance of 30; past 2 seconds it stays clamped at 1.
		float percent = Mathf.Min(1, elaspedTime / periodTime);
		
		BackGround.localPosition = backStartPosition - new Vector3(0, 0, BackDistance) * percent;
		
		Color col = alphaAnimPlane.material.GetColor(ShaderPropertyIDs._TintColor);
		// Alpha is percent raised to additiveSpeed, so the fade starts late: at percent 0.5 and
		// speed 5 it is about 0.03.
		alphaAnimPlane.material.SetColor(ShaderPropertyIDs._TintColor, new Color(col.r, col.g, col.b, Mathf.Pow(percent, additiveSpeed)));
		
		Model.position = Vector3.Lerp(start.position, end.position, percent);
				
		if(percent > 0.9f && bCharLink)
			UnlinkCharacter();
	}
	
	private void UnlinkCharacter()
	{
		UnitySingleton<MapEngine>.I.SetResetLightSetting();
		
		Singleton<PlayerManager>.I.MyPlayerCharacter.Character.transform.SetParent(prevCharacterParent, false);
		Singleton<PlayerManager>.I.MyPlayerCharacter.Character.gameObject.SetActive(false);
		
		PlayerAnimationBattle pan = cmodel.SkeletalGameObject.GetComponent<PlayerAnimationBattle>();
		if (pan != null)
		{
			pan.EnableBottom(true);
		}
		
		bCharLink = false;
	}
	
	private void SetCharacter()
	{
		
		VehicleModel vmodel = Singleton<ModelManager>.Instance.MyVechicle;
		vmodel.SkeletalGameObject.transform.localPosition = Vector3.zero;
		vmodel.SkeletalGameObject.transform.localRotation = Quaternion.identity;
		
		// 부모 관계 끊기
		prevCharacterParent = Singleton<PlayerManager>.I.MyPlayerCharacter.Character.transform.parent;
		
		Singleton<PlayerManager>.I.MyPlayerCharacter.Character.transform.SetParent(Model, false);
		Singleton<PlayerManager>.I.MyPlayerCharacter.Character.gameObject.SetActive(true);
		
		cmodel = Singleton<ModelManager>.Instance.MyCharacter;
		cmodel.IsFacingCameraEnable = false;
		cmodel.PlayAnimation("Match", 0.1f, null);	
		
		PlayerAnimationBattle pan = cmodel.SkeletalGameObject.GetComponent<PlayerAnimationBattle>();
		if (pan != null)
		{
			pan.EnableBottom(false);
		}
		
		playerVehicle = vmodel;
		playerVehicle.PlayAnimation("Idle", 0f);
		playerVehicle.PlayAnimation("Run", 0.1f);
		
		Model.position = start.position;
		
		bCharLink = true;
	}
	
	void EnableSaddleAnimation(GameObject model, bool enable)
	{
		model.GetComponent<PlayerSaddle>().Enable = enable;
	}

    void playLoadingSound()
    {
        FmodAudioController.Instance.playOneShot("SoundBox", "Animation_LoadingHorse", 0.0f);
    }
}
