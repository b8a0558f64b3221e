/*
 * Drives the sniper-style aim overlay. Each frame it moves the crosshair to the viewport point
 * that the CrosshairsPosition singleton reports, and colors the crosshair and aim circle by the
 * targeted hit type. While a shot is drawn, a shared scale tween shrinks the aim circle from 5x to
 * 1x, and Update passes that tween's progress to centerFocus as the zoom rate. The file also fills
 * a reload gauge and shows crossbow bolt icons. SetAimType runs on battle start and caches the
 * local player and weapon, which the shot, reload and revival methods then read.
 */
using System.Collections.Generic;
using UnityEngine;
using UIHelp;

public class UIAimZoom : MonoBehaviour 
{
	private const int radius = 80;
	
	public Transform moveTr;
	
	/// <summary>
	/// 조준경 크로스 헤어 이미지를 바인딩
	/// </summary>
	public UISprite[] crossHairs;
	
	/// <summary>
	/// Filled in Start from each crosshair sprite, in the same order as crossHairs; the last
	/// entry's finish event calls ReloadAimTweenEnd.
	/// </summary>
	private TweenPosition[] crossHairsTween;
	public UISprite reloadAim;
	
	/// <summary>
	/// The one scale tween on aimCircle that every Pulling method rewrites; Update reads its
	/// tweenFactor as the zoom rate.
	/// </summary>
	private TweenScale tween;
	/// <summary>
	/// The circle starts five times larger and closes to finalScale as the draw completes;
	/// PullingDelay and PullingCancel interpolate between these two.
	/// </summary>
	private Vector3 initialScale = new Vector3(5f, 5f, 0f);
	private Vector3 finalScale = Vector3.one;
	
	private UISprite aimCircleSprite;
	
	public GameObject aimCircle;
	
	private CrosshairsPosition crossPosition;
	
	public GameObject RemainBulletCount;
	public GameObject Reload;
	public UISprite ReloadSprite;
	private float reloadtime;
	/// <summary>
	/// Null until SetAimType runs on battle start; PullingEnd checks for that, but the other shot
	/// and reload methods read casterWeapon directly.
	/// </summary>
	private c_BattlePlayer caster;
	private c_BattlePlayerWeapon casterWeapon;
	
	public AimZoomCenterFocus centerFocus;
	
	/// <summary>
	/// Start indexes CrossbowBullets using CrossbowEmptyBullets.Count, so it must hold at least as
	/// many entries.
	/// </summary>
	public List<GameObject> CrossbowBullets = new List<GameObject>();
	public List<GameObject> CrossbowEmptyBullets = new List<GameObject>();
	/// <summary>
	/// The first arrowCount bolt objects, rebuilt by SetAimType; CrossBowShot toggles them to show
	/// how many bolts remain.
	/// </summary>
	List<GameObject> RemainBulletCountSlot = new List<GameObject>();
	List<GameObject> EmptyBulletCountSlot = new List<GameObject>();
	
	public UnityEngine.Animation MaxzoomEffect;
	
	bool reloadstart = false;
	/// <summary>
	/// Seconds since ReloadAimStart, accumulated in Update only while reloadstart is true.
	/// </summary>
	float reloadtimer = 0;
	
	void Awake()
	{
		aimCircleSprite = aimCircle.GetComponent<UISprite>();
		
		// Reuses an existing TweenScale on the circle or adds one, so Start can configure it.
		tween = NGUITools.AddMissingComponent<TweenScale>(aimCircle);
		
		if(RemainBulletCount != null)
		{
			RemainBulletCount.SetActive(false);
		}
		Reload.SetActive(false);
		
		aimCircle.SetActive(false);
	}

	// Use this for initialization
	void Start () 
	{
		// Plays the tween backward once, then gives it a linear 2-second default curve until
		// PullingStart overwrites it.
		tween.PlayReverse();
		
		UpdateAimData(AnimationCurve.Linear(0f, 0f, 1f, 1f), 2f);

		crossHairsTween = new TweenPosition[crossHairs.Length];
		for (int i = 0; i < crossHairs.Length; i++)
		{
			crossHairsTween[i] = crossHairs[i].GetComponent<TweenPosition>();
		}
		
		// Only the last crosshair tween reports finishing, and it does so after every play,
		// including the one started by each CrossBowShot.
		crossHairsTween[crossHairs.Length-1].onFinished.Add(new EventDelegate(() => { ReloadAimTweenEnd(); }));
		
		
		// Hides every bolt icon; SetAimType re-shows only the slots that crossbows use.
		for( int i = 0 ; i < CrossbowEmptyBullets.Count ; i++ )
		{
			CrossbowEmptyBullets[i].gameObject.SetActive(false);
			CrossbowBullets[i].gameObject.SetActive(false);
		}
		
		BattleAllEvent.EvtBattleStart += OnBattleStart;
		crossPosition = UnitySingleton<CrosshairsPosition>.Instance;
	}
	
	void OnDestroy()
	{
		// Unsubscribes from the static event so that it no longer calls a destroyed component.
		BattleAllEvent.EvtBattleStart -= OnBattleStart;
	}
	
	public void OnBattleStart()
	{
		SetAimType();
	}
	
	public void SetAimType()
	{
		caster = Cache.Room.GetPlayer(Cache.Room.MyPlayerId);
		casterWeapon = caster.Weapon;

		// Bows return here and skip CrossbowRemainSetting. The plain Crossbow category is not a
		// switch case below, so it gets no bolt slots.
		if(casterWeapon.weaponCategory == ItemSubCategory.CompositeBow
			|| casterWeapon.weaponCategory == ItemSubCategory.LongBow
			|| casterWeapon.weaponCategory == ItemSubCategory.ShortBow)
		{
			return;
		}
		else
		{
			switch(casterWeapon.weaponCategory)
			{
			case  ItemSubCategory.RepeatCrossbow:
			case  ItemSubCategory.HandCrossbow:
				RemainBulletCount.SetActive(true);
			
				// Cache.Room.arrowCount must not exceed the bolt lists. Slots are rebuilt on
				// every call, so a second battle start does not add duplicates of the same objects.
				RemainBulletCountSlot.Clear();
				EmptyBulletCountSlot.Clear();
				// Example: arrowCount 3 takes indices 0 to 2 from both lists and activates those
				// six objects.
				for(int i = 0 ; i < Cache.Room.arrowCount ; i++ )
				{
					RemainBulletCountSlot.Add(CrossbowBullets[i]);
					EmptyBulletCountSlot.Add(CrossbowEmptyBullets[i]);
					
					RemainBulletCountSlot[i].SetActive(true);
					EmptyBulletCountSlot[i].SetActive(true);
				}
				break;
			}
		}
		
		CrossbowRemainSetting();
	}
	
	/// <summary>
	/// Re-shows the counter and every slot, for example after ReloadAimEnd, once the bolts are
	/// refilled.
	/// </summary>
	public void CrossbowRemainSetting()
	{
		switch(casterWeapon.weaponCategory)
		{
		case  ItemSubCategory.RepeatCrossbow:
		case  ItemSubCategory.HandCrossbow:
			RemainBulletCount.SetActive(true);
		
			for(int i = 0 ; i < RemainBulletCountSlot.Count ; i++ )
			{
				RemainBulletCountSlot[i].SetActive(true);
			}
			break;
		}
	}
	
	private void UpdateAimData(AnimationCurve curve, float zoomTime)
	{
		tween.animationCurve = curve;
		tween.duration = zoomTime;
		tween.from = new Vector3(5, 5, 0);
		tween.to = Vector3.one;
	}
	
	public void CrossBowShot()
	{
		// Restarts each crosshair tween from its beginning, and the last one's finish then hides
		// moveTr through ReloadAimTweenEnd.
		for(int i = 0; i < crossHairsTween.Length; i++)
		{
			crossHairsTween[i].ResetToBeginningPlay();
		}
		centerFocus.ResetCenterFocus();
		
		switch(casterWeapon.weaponCategory)
		{
		case ItemSubCategory.RepeatCrossbow:
		case ItemSubCategory.HandCrossbow:		
			for(int i = 0; i < Cache.Room.arrowCount; i++)
			{
				RemainBulletCountSlot[i].SetActive(true);
			}
			
			// Counts down from the slot count. Example: 5 slots and arrowCount 2 hide indices 4, 3
			// and 2.
			for(int i = RemainBulletCountSlot.Count; i > Cache.Room.arrowCount; i--)
			{
				RemainBulletCountSlot[i-1].SetActive(false);	
			}
			
			break;
		}
	}
	
	public void MaxAim()
	{
		// Reads the weapon through Cache.Room.Me, not the cached casterWeapon. Crossbows get this
		// effect in ReloadAimEnd instead.
		if(	Cache.Room.Me.Weapon.weaponCategory != ItemSubCategory.Crossbow
			&& Cache.Room.Me.Weapon.weaponCategory != ItemSubCategory.HandCrossbow
			&& Cache.Room.Me.Weapon.weaponCategory != ItemSubCategory.RepeatCrossbow	)
		{
			MaxzoomEffect.Play();
		}		
		
	}
	
	/// <summary>
	/// 조준 원 인 애니메이션 시작
	/// </summary>
	public void PullingStart(AnimationCurve aniCurve, float initialPullingTime)
	{
		aimCircle.SetActive(true);
		
		tween.from = initialScale;
		tween.to = finalScale;
		tween.animationCurve = aniCurve;
		tween.duration = initialPullingTime;
		
		// Restarts from 5x with the caller's curve and duration.
		tween.ResetToBeginningPlay();
	}
	
	/// <summary>
	/// 조준 원 지연 애니메이션
	/// </summary>
	public void PullingDelay(float elapsedTime, float delayedPullingTime)
	{
		aimCircle.SetActive(true);
		
		// Example: elapsed 0.5 of 2 gives t = 0.25, so the tween runs from scale 4 to 1 over 1.5
		// s. The start point is a straight lerp, whatever the curve is.
		tween.from = Vector3.Lerp(initialScale, finalScale, elapsedTime / delayedPullingTime);
		tween.to = finalScale;
		tween.duration = delayedPullingTime - elapsedTime;
		
		tween.ResetToBeginningPlay();
	}
	
	/// <summary>
	/// 조준 원 취소 애니메이션
	/// </summary>
	public void PullingCancel(float elapsedTime, float delayedPullingTime)
	{
		aimCircle.SetActive(true);
		
		// Example: elapsed 0.5 of 2 starts at scale 4 and widens back to 5 over 0.5 s.
		tween.from = Vector3.Lerp(initialScale, finalScale, elapsedTime / delayedPullingTime);
		tween.to = initialScale;
		tween.duration = elapsedTime;
		
		tween.ResetToBeginningPlay();
		centerFocus.ResetCenterFocus();
		
		// Declared before assignment so the lambda can remove itself, which makes each cancel run
		// PullingEnd once.
		EventDelegate onFinished = null;
		onFinished = new EventDelegate(() => 
		{
			tween.RemoveOnFinished(onFinished);
			PullingEnd();
		});
		
		tween.AddOnFinished(onFinished);
	}
	
	public void PullingEnd()
	{
		if(caster == null || casterWeapon == null)
		{
			return;
		}
		
		// Only non-crossbows lose the circle here. Setting tweenFactor to 0 makes Update send a
		// zoom rate of zero.
		if(casterWeapon.weaponCategory != ItemSubCategory.Crossbow
			&&casterWeapon.weaponCategory != ItemSubCategory.HandCrossbow
			&&casterWeapon.weaponCategory != ItemSubCategory.RepeatCrossbow)
		{
			tween.ResetToBeginningPlay(false);
			tween.tweenFactor = 0;
			aimCircle.SetActive(false);
			centerFocus.ResetCenterFocus();
		}
	}
	
	/// <summary>
	/// 조준점 리로딩 완료 타임 애니 메이션
	/// </summary>
	public void ReloadAimTweenEnd()
    {
        for (int i = 0; i < crossHairsTween.Length; i++)
        {
           crossHairsTween[i].SetCurrentValueToStart();
           crossHairsTween[i].tweenFactor = 0;
        }
        
        moveTr.gameObject.SetActive(false);
    }
	
	/// <summary>
	/// 조준점 리로딩 시작
	/// </summary>
	public void ReloadAimStart()
    {
		if(RemainBulletCount != null)
		{
			RemainBulletCount.SetActive(false);
		}
        // 리로딩 타임을 알아낸다.
        reloadtimer = 0;
        reloadstart = true;
		c_BattlePlayerAbility ability = Cache.Room.GetPlayer(Cache.Room.MyPlayerId).Ability;
		int nEffect = SpOptUtility.GetAllPercent(SpOptEffectFunc.ReloadTime, Cache.Room.MyPlayerId, Cache.Room);
		// Example: CalcReloadTime 2000 and nEffect -20 give 2000 - 400 = 1600, scaled by 0.001 to
		// 1.6 s, the unit that Update's Time.deltaTime uses.
		reloadtime = (ability.CalcReloadTime + ability.CalcReloadTime * nEffect / 100) * 0.001f;
		
		Reload.SetActive(true);
		
        
		// Update skips SetZoomRate while Reload is active, so the hidden circle stops driving the
		// zoom.
		aimCircle.SetActive(false);
		
        for (int i = 0; i < crossHairsTween.Length; i++)
        {
            crossHairsTween[i].ResetToBeginningPlay();
        }
    }
    
    public void ReloadAimEnd()
    {
        reloadstart = false;
        Reload.SetActive(false);
        moveTr.gameObject.SetActive(true);
		
		// Rewinds and disables the crosshair tweens so they stay still until the next shot.
		for (int i = 0; i < crossHairsTween.Length; i++)
        {
            crossHairsTween[i].ResetToBeginning();
            crossHairsTween[i].enabled = false;
        }
		
		if(casterWeapon.weaponCategory == ItemSubCategory.Crossbow || casterWeapon.weaponCategory == ItemSubCategory.HandCrossbow || casterWeapon.weaponCategory == ItemSubCategory.RepeatCrossbow)
		{
			MaxzoomEffect.Play();
		}
		
		// Re-shows the bolt slots emptied during the shots.
		CrossbowRemainSetting();
    }
	
	public void CrossBowCoolStart()
    {
    }
    
    public void CrossBowCoolEnd()
    {
        // Performs the same crosshair restore as ReloadAimEnd, without touching the reload gauge
        // or the bolts.
        moveTr.gameObject.SetActive(true);
		
		for (int i = 0; i < crossHairsTween.Length; i++)
        {
            crossHairsTween[i].ResetToBeginning();
            crossHairsTween[i].enabled = false;
        }
    }
	
	public void RevivalBow()
	{
		if(casterWeapon.weaponCategory != ItemSubCategory.Crossbow && casterWeapon.weaponCategory != ItemSubCategory.HandCrossbow && casterWeapon.weaponCategory != ItemSubCategory.RepeatCrossbow)
		{
			Reload.SetActive(false);
			moveTr.gameObject.SetActive(true);	
		}	
	}
	
	/// <summary>
	///  조준점 색 변경
	/// </summary>
	public void ChangeCrostHairColor(Color color)
	{
		// Update calls this every frame; comparing only the first sprite works because every
		// sprite is set together.
		if(crossHairs[0].color == color)
		{
			return;
		}
		
		for (int i = 0; i < crossHairs.Length; i++)
        {
            crossHairs[i].color = color;
        }
        
        reloadAim.color = color;
	}
	
	public void ChangeAimCircleColor(Color color)
	{
		// A hidden circle keeps its old color until it is next active during a frame.
		if(aimCircle.activeSelf)
		{
			aimCircleSprite.color = color;
		}
	}

	// Update is called once per frame
	void Update ()
	{	
		// No aim work is done until a form scene and a UI camera exist.
		if(Singleton<UIManager>.Instance.FormScenes == null)
		{
			return;
		}	
		
		if(Singleton<UIManager>.Instance.FormScenes.Count == 0)
		{
			return;
		}
				
		Camera uiCamera = UIManager.BaseScene.UICam;
		if (uiCamera == null) return;
		
		if(reloadstart)
		{
			reloadtimer += Time.deltaTime;
	
			// Example: 0.8 s into a 1.6 s reload fills half the sprite.
			ReloadSprite.fillAmount = reloadtimer / reloadtime;
		}
		
		if(crossPosition.IsEnemyTargeted)
		{
			ChangeCrostHairColor(Color.red);
			
			if(crossPosition.AimTargetType == CrosshairsPosition.RaycastHitType.WeakPoint)
			{
				ChangeAimCircleColor(Color.red);
			}
			else if(crossPosition.AimTargetType == CrosshairsPosition.RaycastHitType.SkillCancelPoint)
			{
				ChangeAimCircleColor(new Color(157/255.0f,98/255.0f,52/255.0f));
			}
			else
			{
				ChangeAimCircleColor(Color.white);
			}
		}
		else
		{
			ChangeCrostHairColor(Color.white);
			ChangeAimCircleColor(Color.white);
		}

		Vector2 pos = crossPosition.ViewportPosition;
		
		// Turns the 0 to 1 viewport point into UI-camera world space. The Vector2 drops z, so
		// moveTr ends at z = 0.
		Vector2 crossHairPos = uiCamera.ViewportToWorldPoint(pos);
		moveTr.position = crossHairPos;
		
		if(caster != null)
		{
			if(Reload.activeSelf == false)
			{
				// The tween's 0 to 1 progress is the zoom rate. It is skipped before battle start
				// and during reload.
				centerFocus.SetZoomRate(tween.tweenFactor, ItemInfoParser.IsCrossBowType(casterWeapon.weaponCategory));
			}
		}
	}
}
