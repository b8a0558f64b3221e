/*
 * Drives the local player's first-person arm view in battle. The constructor reads the player's
 * stats and hangs the view on the main camera, then starts InitHud. InitHud loads the arm prefab,
 * dresses its body and arm parts from the equipped costume, and sets bInitHud as its last step.
 * Subclasses hook in through InitBowSetting and reuse FireImpl, HitImpl, HitItemImpl and
 * UseItemImpl, which turn battle events into vibration, camera, crosshair, damage-number, buff and
 * sound feedback. StunTimeSec, set in OnBattleStart, feeds both the impact effect and the stun
 * buff that HitImpl adds.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[System.Serializable]
public abstract class TheHumanHud : TheBasePlayer
{
	/// <summary>
	/// Name of the arm prefab that InitHud allocates from the scenebattle asset bundle.
	/// </summary>
	private const string HUD_ARM_NAME = "HUD_HN_Arms";
    /// <summary>
    /// Item ids passed to FindPrefabWithId when no chest or arms item matching the selected costume
    /// is found in the player's item list.
    /// </summary>
    private const int baseChestIndex = 1002;
    private const int baseArmsIndex = 1003;       
        
	protected AnimationSystem hud;
	protected CharacterHUD charHud;
	protected IWeaponAnimation aniBow;
	protected PlayerAudio playerAudio;
    /// <summary>
    /// In seconds; the constructor overwrites this 0.4 default with the SkillCancelDelay system
    /// value.
    /// </summary>
    protected float userSkillCancelTime = 0.4f;

    /// <summary>
    /// Read by HitImpl: a full-shot headshot only opens the nogroggy window while this is true.
    /// </summary>
    public bool ReadytofireForNogroggy;

    /// <summary>
    /// Set as the very last step of InitHud; TutorialSetting polls it before it touches charHud and
    /// aniBow.
    /// </summary>
    private bool bInitHud = false;

    public bool isDead;
    
	public TheHumanHud (c_BattlePlayer battlePlayer)
	{
		PLAYERID = battlePlayer.playerId;

        // The system value is an int in milliseconds and is turned into seconds on the next line,
        // e.g. 400 becomes 0.4.
        userSkillCancelTime = l_SystemVariable.GetData<int>("SkillCancelDelay");
        userSkillCancelTime = userSkillCancelTime / 1000.0f;

		InitHP (battlePlayer.Ability.CalcHealth, battlePlayer.Ability.CalcShield);

		// The HUD follows the main camera, so the arm object made in InitHud is parented under
		// this transform.
		Transform = MainCamera.Instance.transform;

		// The coroutine is hosted on the persistent GameManager. StartCoroutine runs InitHud at
		// once up to its yield, so hud, charHud, aniBow and playerAudio are set before the
		// constructor returns. Weapon type, InitBowSetting, shadow and bInitHud follow a frame
		// later, after any subclass constructor has finished.
		UnitySingletonPersistent<GameManager>.Instance.StartCoroutine (InitHud (battlePlayer));
	}

    private IEnumerator InitHud(c_BattlePlayer battlePlayer)
    {
        GameObject hudObj = GameObjectAllocator.Allocate (HUD_ARM_NAME, "scenebattle.assetbundle");
        Transform hudTr = hudObj.transform;
        
        hudTr.SetParent(Transform);

        CharacterHUD characterHUD = hudObj.GetComponent<CharacterHUD>();

		// Find returns null when the costume slot has no matching item, and the parts lookup below
		// then uses baseChestIndex or baseArmsIndex.
		vt_PlayerItem chest = Cache.Me.ListPlayerItem.Find (e => e.ItemUiid == Cache.Me.SelectedPlayerCostume.Chest);
		vt_PlayerItem arms	= Cache.Me.ListPlayerItem.Find (e => e.ItemUiid == Cache.Me.SelectedPlayerCostume.Arms);

        PartsAttachment[] partsAttachments = hudObj.GetComponentsInChildren<PartsAttachment>();

        // Stays empty for any other body type; the bone rename below is then skipped.
        string bonePrefix = string.Empty;
        if (ModelManager.Instance.MyCharacter.ModelBodyType == BodyType.Small)
        {
            bonePrefix = "HS_";
        }
        else if (ModelManager.Instance.MyCharacter.ModelBodyType == BodyType.Normal)
        {
            bonePrefix = "HN_";
        }
        
        // Only BODY and ARMS attachments are dressed; any other attachment keeps what the prefab
        // holds.
        foreach (PartsAttachment partsAttachment in partsAttachments)
        {
            if (partsAttachment.PartsType == CharacterPartsType.BODY ||
                partsAttachment.PartsType == CharacterPartsType.ARMS)
            {
                CharacterPartsData parts = null;

                if (partsAttachment.PartsType == CharacterPartsType.BODY)
                {
					parts = chest != null ? 
						ModelManager.Instance.FindPrefabWithId(chest.ItemId, ModelManager.Instance.MyCharacter.ModelBodyType, ItemMainCategory.Armor, ItemSubCategory.Chest):
						ModelManager.Instance.FindPrefabWithId (baseChestIndex,	ModelManager.Instance.MyCharacter.ModelBodyType, ItemMainCategory.Armor, ItemSubCategory.Chest);
                }
                else if (partsAttachment.PartsType == CharacterPartsType.ARMS)
                {
					parts = arms != null ? ModelManager.Instance.FindPrefabWithId (arms.ItemId, ModelManager.Instance.MyCharacter.ModelBodyType, ItemMainCategory.Armor, ItemSubCategory.Vambrace)
										 : ModelManager.Instance.FindPrefabWithId (baseArmsIndex, ModelManager.Instance.MyCharacter.ModelBodyType, ItemMainCategory.Armor, ItemSubCategory.Vambrace);
					 
                }

                // Renames the looked-up part's bones in place so they match the HUD rig. For
                // example, with a Normal body a bone named HN_Hand becomes HUD_Hand; Replace
                // changes every occurrence of the prefix. The change is made on the object that
                // FindPrefabWithId returned.
                for (int i = 0; i < parts.bones.Length; i++ )
                {
                    if (bonePrefix.Length > 0)
                        parts.bones[i] = parts.bones[i].Replace(bonePrefix, "HUD_");
                }
                
                partsAttachment.Attach(parts);
            }
        }
        
        hud = hudObj.GetComponent<AnimationSystem>();
        charHud = hudObj.GetComponent<CharacterHUD>();               
		aniBow = hudObj.GetComponent<IWeaponAnimation>();        
        playerAudio =hudObj.GetComponent<PlayerAudio>();
		// Sets a fixed offset, angle and unit scale relative to the camera.
		hudTr.localPosition = BattleConstants.PositionForHUDArm;
		hudTr.localRotation = Quaternion.Euler(BattleConstants.EulerForHUDArm);
		hudTr.localScale = Vector3.one;

		charHud.Attach(ModelManager.I.MyCharacter.bowPartsInfo);
		
		// The remaining setup runs one frame later, after the constructor and any subclass
		// constructor have returned.
		yield return null;

		hud.enableLog = true;
        
        // The weapon type comes from BattlePlayer.Weapon, not from the battlePlayer argument.
        aniBow.SetWeaponType (BattlePlayer.Weapon.weaponCategory.ToAnimationWeaponType (), true);
        
		InitBowSetting(battlePlayer);

		// The shadow controller is handed to charHud before bInitHud is raised.
		charHud.shadowCtrler = Singleton<ShadowManager>.Instance.AttachShadowControlller (hudObj);
		bInitHud = true;
	}
	
	/// <summary>
	/// Called once from InitHud, one frame after construction; empty here.
	/// </summary>
	protected virtual void InitBowSetting(c_BattlePlayer battlePlayer)
	{
	}
	
	public virtual void ChangedReloadtimeOrPullingTime()
	{
	}

    /// <summary>
    /// Swaps the HUD bow for item 20010, looked up as a ShortBow on a Normal body, and waits frame
    /// by frame until InitHud has finished. First throws InvalidOperationException if l_Item.List
    /// has no item with that id.
    /// </summary>
    public IEnumerator TutorialSetting()
    {
        var weaponCategory =
            l_Item.List.First(
                x => x.Id == 20010
                ).SubCategory;
        
        var weaponPart_ = Singleton<ModelManager>.Instance.FindPrefabWithId(20010, BodyType.Normal, ItemMainCategory.Weapon, ItemSubCategory.ShortBow);


        while (bInitHud == false)
        {
            yield return null;
        }

		// Stored on the character model, so it replaces the bow that InitHud attached.
		ModelManager.I.MyCharacter.bowPartsInfo = weaponPart_;
        charHud.Attach(ModelManager.I.MyCharacter.bowPartsInfo);
        
        // The prefab instance goes back to the pool right after charHud has attached it.
        Pools.Despawn(weaponPart_.transform);

		aniBow.SetWeaponType (ItemSubCategoryExtension.ToAnimationWeaponType (BattlePlayer.Weapon.weaponCategory), true);
        yield break;
    }

	/// <summary>
	/// Despawns the arm object only while the Pools singleton still exists, but drops hud and
	/// charHud either way; aniBow and playerAudio stay set.
	/// </summary>
	protected virtual void ResetHud()
	{
		if (null != hud && UnitySingletonPersistent<Pools>.ExistInstance()) {
            Pools.Despawn(hud.transform);
		}

		hud = null;
		charHud = null;	
	}

	protected void InitUserData(c_BattlePlayer battlePlayer)
	{			
		CameraUtil.ApplyCameraParameters (battlePlayer);
		GyroUtil.ApplyGyroParameters (battlePlayer.Status);
	}
	
	/// <summary>
	/// Needs hud set and an arrowLinkPoint with a LinkedObject. The shooter info is built from the
	/// HUD transform and the link point, with the linked object's up vector, and ArrowManager also
	/// gets the linked transform.
	/// </summary>
	protected void FireImpl(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetInfo, LinkPoint arrowLinkPoint)
    {  
        EffectPlayer.Instance.StartHUDEffect("FX_Normal_Shoot");
        
		// Vibration
        VibrationUtil.Vibrate(50);
		
		// Create Arrow Shooter Info
        ArrowShooterInfo shooterInfo = ProjectileUtil.CreateShooterInfoFromTransform(
			hud.transform, 
			arrowLinkPoint.transform, 
			arrowLinkPoint.LinkedObject.transform.up,
			ShooterType.Me);
		
		// Fire arrow
        Singleton<ArrowManager>.Instance.CreateArrowToFire (BattlePlayer.Weapon.weaponCategory, shooterInfo, targetInfo, firedSkill, arrowLinkPoint.LinkedObject.transform);

		// Set CoolTime for skill
        BattleUIManager.BaseScene.SkillSlot.StartCoolTime(firedSkill.skillId);

		// Set Status for HUD
        BattleUIManager.BaseScene.SkillSlot.ActiveSkill(0);

        AchievementUtil.UpdateBattleAchievementCount (firedSkill);

	}

    /// <summary>
    /// Hides the arm view during the cut scene; the end handler shows it again and restarts the
    /// looping audio if playerAudio exists.
    /// </summary>
    public void OnBSCutSceneStartImpl()
    {
        charHud.gameObject.SetActive(false);
    }

    public void OnBSCutSceneEndImpl()
    {
        charHud.gameObject.SetActive(true);
        if (playerAudio != null)
        {
            playerAudio.StartLoopSound(true);
        }
    }

	/// <summary>
	/// Negative damage means a gain, and the gain shown is the negated sum of both parts. For
	/// example, healthDamage -30 with shieldDamage 0 shows 30 as MyDotHp. A positive total is shown
	/// as damage over time.
	/// </summary>
	public override void OnSpecialOption(int targetHelath, int healthDamage, int targetShield, int shieldDamage, bool shieldBreak)
	{
        if (healthDamage < 0)
        {
            DamageUIRoot.Instance.ShowHpUpByType(HPPanel.HPType.MyDotHp, -healthDamage - shieldDamage);
        }
        if (shieldDamage < 0)
        {
            DamageUIRoot.Instance.ShowHpUpByType(HPPanel.HPType.MyDotShield, -healthDamage - shieldDamage);
        }
        if (healthDamage + shieldDamage > 0)
        {
            DamageUIRoot.Instance.ShowMyDamageByType(MyDamagePanel.GotHitType.Dot, healthDamage + shieldDamage);
		}		
	}

	public override void OnBattleStart()
	{
		// Stun time is the enemy's CalcStunTime in ms times 0.001, cut by this player's
		// DecStunTimePer stat. For example, 2000 ms gives 2.0 s, and a stat of 0.25 leaves 1.5 s.
		c_BattlePlayerAbility botAbility = Cache.Room.BattlePlayerAbilityList.FirstOrDefault(x => (x.playerId == Cache.Room.Enemy.playerId));
        
        StunTimeSec = botAbility.CalcStunTime * 0.001f;


        c_BattlePlayerAbility myAbility = Cache.Room.BattlePlayerAbilityList.FirstOrDefault(x => (x.playerId == Cache.Room.MyPlayerId));

        StunTimeSec -= (StunTimeSec * myAbility.GetStatValueNotMultiplied(StatOption.DecStunTimePer));

        // A stat above 1 would take away more than the whole time, so the result is clamped to
        // zero.
        if (StunTimeSec < 0)
            StunTimeSec = 0;

		AchievementUtil.UpdateBattleStartAchievement ();
	}

    /// <summary>
    /// Read by HitImpl for the impact effect and as the length of the horse-head stun buff.
    /// </summary>
    public float StunTimeSec { get; private set; }

	public override void OnBattleEnd()
	{
	}

	public override void OnReset()
	{
		ResetHud ();
	}

	/// <summary>
	/// Same as ResetHud, except that DestroyPool is also called after the despawn, under the same
	/// existence check.
	/// </summary>
	private void DestroyHud()
	{
		if (null != hud && UnitySingletonPersistent<Pools>.ExistInstance()) {
			Pools.Despawn(hud.transform);

			UnitySingletonPersistent<Pools>.Instance.DestroyPool("HUD_ARM_NAME");
		}

		hud = null;
		charHud = null;   
	}

	public void OnDestroyHud()
	{
		DestroyHud ();
	}

	/// <summary>
	/// HP and shield are updated first, with no shield break, so the danger overlay can change
	/// before any effect is shown.
	/// </summary>
	public override void OnHitBuff(System.Int64 sourceId, c_BattleFiredBuff firedBuff, ArrowTargetInfo targetInfo, System.Collections.Generic.List<SkillFunction> listSkillFunc)
	{
		UpdatePlayerStatus (firedBuff.targetHealth, firedBuff.targetShield, false);
		c_BattlePlayerStatus status = BattlePlayer.Status;

        // SkillOption for user device
        if (firedBuff.status == SkillStatus.Start || firedBuff.status == SkillStatus.End ||
            firedBuff.status == SkillStatus.Remove)
        {
            ApplySkillOptions();
        }
        else if (firedBuff.status == SkillStatus.Doing)
        {
            if (status.enableShakeCamera && status.shakeCameraPowerPer > 0)
            {
                var outerCorrection = status.shakeCameraPowerPer;
                CameraEffect.Instance.DoBuffShake(outerCorrection);
            }

            if (firedBuff.buffId == 30005)
            {
                VibrationUtil.Vibrate(50);
                CameraUtil.StartCameraShakeBody();
                CameraUtil.StartBounceCrosshairs(sourceId);
                playerAudio.TriggerHitHUD(HitPoint.Body);
            }
        }

        // HP 폰트 출력
        EffectUtil.ShowHudBuffEffect(firedBuff);

		// The shield check wins when both parts are negative, and the full negated damage is
		// shown. For example, damage -20 with shieldDamage -20 shows 20 on MyShield.
		if (firedBuff.damage < 0)
		{
			if (firedBuff.shieldDamage < 0)
			{
				DamageUIRoot.Instance.ShowHpUpByType(HPPanel.HPType.MyShield, -firedBuff.damage);
			}
			else if (firedBuff.healthDamage < 0)
			{
                DamageUIRoot.Instance.ShowHpUpByType(HPPanel.HPType.MyHp, -firedBuff.damage);
			}
        }
		else if (firedBuff.damage > 0)
        {
		    DamageUIRoot.Instance.ShowMyDamageByType(MyDamagePanel.GotHitType.Dot, firedBuff.damage);
		}

		// BuffState: to BuffHUD
		BattleUIManager.BaseScene.UpdateBuffState(PLAYERID, firedBuff, 0);
        AchievementUtil.UpdateBattleBuf(firedBuff);
	}

	/// <summary>
	/// IsDangerous is read before and after NowHP and Shield change. The danger HUD is toggled only
	/// when the value flips, e.g. when one hit pushes HP into danger.
	/// </summary>
	protected void UpdatePlayerStatus(int hp, int shield, bool isShieldBreak = false)
	{
		// HP
		var wasDangerousNow = IsDangerous;
		NowHP = hp;
		Shield = shield;

		if (wasDangerousNow != IsDangerous)
		{
			DamageUIRoot.Instance.ChangeDangerHUD(IsDangerous);
		}

		// HUD Shield
		if (isShieldBreak)
		{
			BreakShield ();
		}
	}

	protected void HitImpl(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetinfo = null, Vector3 hitpos = default(Vector3))
	{
		// Vibration
		VibrationUtil.Vibrate(50);

		// SkillOption for user device
		ApplySkillOptions ();

		// HUD Hp
		UpdatePlayerStatus (firedSkill.targetHealth, firedSkill.targetShield, firedSkill.isShieldBreak);

		BattleUIManager.BaseScene.OnHit (firedSkill, PLAYERID);

		// HP 폰트 출력
        EffectUtil.ShowHudHitEffect(firedSkill);
		
		// Camera Shock 
		int offsetAimCancelAngle = 0;
		int offsetAimCancelTime = 0;

        // The shooter's weapon, matched by sourceId, gives the aim-cancel angle and base time in
        // ms; with no match both stay 0.
        c_BattlePlayerWeapon battlePlayerWeapon = Cache.Room.BattlePlayerWeaponList.FirstOrDefault(x => (x.playerId == firedSkill.sourceId));

        if (battlePlayerWeapon != null)
        {
            offsetAimCancelAngle = battlePlayerWeapon.AimCancelAngle;

            // Pending AimCancelTime special options on this player add up to a percentage that
            // changes the base time.
            List<c_BattleFiredSpecialOption> findTargetList = Cache.Room.BattleFiredSpecialOption.FindAll(
                r => r.PlayerID == PLAYERID &&
                r.Effect.EffectFunc == SpOptEffectFunc.AimCancelTime &&
                r.IsNeedToSecondEffect == true);

            if (findTargetList != null && findTargetList.Count > 0)
            {

                c_BattleFiredSpecialOption item;

                float rate = 0;
                for (int i = 0; i < findTargetList.Count; ++i)
                {
                    item = findTargetList[i];
                    // Increasing == 1 adds the value; any other value subtracts it.
                    rate += item.Effect.Increasing == 1 ? item.Effect.Value : -item.Effect.Value;

                    // An option with TimeMS 0 counts for this hit only. A timed option is used up
                    // once its EndTime, in DateTime ticks, has passed. Both are still summed this
                    // time.
                    if (findTargetList[i].Effect.TimeMS == 0)
                    {
                        findTargetList[i].IsNeedToSecondEffect = false;
                    }
                    else
                    {
                        if (findTargetList[i].EndTime < System.DateTime.Now.Ticks)
                        {
                            offsetAimCancelTime = battlePlayerWeapon.AimCancelTime;
                            findTargetList[i].IsNeedToSecondEffect = false;
                        }
                    }
                }

                // For example, AimCancelTime 500 with rates +20 and -5 gives 500 +
                // (int)(500*15/100) = 575. The cast drops any fraction.
                offsetAimCancelTime = battlePlayerWeapon.AimCancelTime + (int) ((battlePlayerWeapon.AimCancelTime * rate) / 100.0f);
            }
            else
            {
                offsetAimCancelTime = battlePlayerWeapon.AimCancelTime;
            }
        }

        // Set Camera
        CameraUtil.StartImpactEffect(firedSkill, offsetAimCancelAngle, offsetAimCancelTime, StunTimeSec);

		// Crosshairs
        CameraUtil.StartBounceCrosshairs(firedSkill);

		// Show Damage UI
        if (firedSkill.hitPoint == HitPoint.Head)
            DamageUIRoot.Instance.ShowMyDamageByType(MyDamagePanel.GotHitType.HeadShot, firedSkill.damage);
        else if (firedSkill.hitPoint == HitPoint.PvpWeak)
        	DamageUIRoot.Instance.ShowMyDamageByType(MyDamagePanel.GotHitType.Weak, firedSkill.damage);
        else
            DamageUIRoot.Instance.ShowMyDamageByType(MyDamagePanel.GotHitType.Instant, firedSkill.damage);
		
		// BuffState: toBuffHUD
        if (firedSkill.hitPoint == HitPoint.HorseHead && firedSkill.isFullShot)
		{
			var scene = Singleton<UIManager>.Instance.GetScene<BattleSceneUI>(UIManager.Scene.Battle);

			c_BattleFiredBuff firedBuff = new c_BattleFiredBuff ();
			
			firedBuff.skillInstanceId = firedSkill.skillInstanceId;
			firedBuff.buffId = BattleConstants.StunBuffID;
			firedBuff.isDead = firedSkill.isDead;
			firedBuff.isShieldBreak = firedSkill.isShieldBreak;
			firedBuff.healthDamage = firedSkill.healthDamage;
			firedBuff.shieldDamage = firedSkill.shieldDamage;
			firedBuff.targetHealth = firedSkill.targetHealth;
			firedBuff.targetShield = firedSkill.targetShield;

			scene.PlayerInfo.AddBuff (firedBuff, StunTimeSec);
		}

        // A headshot adds a knock-back buff lasting the aim-cancel time in seconds, e.g. 575 ms
        // gives 0.575 s.
        if (firedSkill.hitPoint == HitPoint.Head)
        {
            var scene = Singleton<UIManager>.Instance.GetScene<BattleSceneUI>(UIManager.Scene.Battle);

            c_BattleFiredBuff firedBuff = new c_BattleFiredBuff();

            firedBuff.skillInstanceId = firedSkill.skillInstanceId;
            firedBuff.buffId = BattleConstants.KnockBackBuffID;
            firedBuff.isDead = firedSkill.isDead;
            firedBuff.isShieldBreak = firedSkill.isShieldBreak;
            firedBuff.healthDamage = firedSkill.healthDamage;
            firedBuff.shieldDamage = firedSkill.shieldDamage;
            firedBuff.targetHealth = firedSkill.targetHealth;
            firedBuff.targetShield = firedSkill.targetShield;

            scene.PlayerInfo.AddBuff(firedBuff, offsetAimCancelTime * 0.001f);

            if (firedSkill.isFullShot)
            {
                // 노그로기 가능 유무!
                var _curNogroggyCount = Cache.Room.BattlePlayerStatusList.Find(x => x.playerId == Cache.Room.MyPlayerId).nogroggyCount;
                // Opens the window only if the player has nogroggy charges left,
                // ReadytofireForNogroggy is set and no window is open. Any CalcNogroggy still
                // running is stopped first, so only one timer is active.
                if ((_curNogroggyCount > 0) && 
                    this.ReadytofireForNogroggy && 
                    (!UnitySingletonPersistent<GameManager>.Instance.nogroggyPossible))
                {
                    EffectPlayer.Instance.StartHUDEffect("FX_HUD_nogroggy_active");

                    if (UnitySingletonPersistent<GameManager>.Instance.NogroggyCoroutine != null)
                        UnitySingletonPersistent<GameManager>.Instance.StopCoroutine(UnitySingletonPersistent<GameManager>.Instance.NogroggyCoroutine);
                    UnitySingletonPersistent<GameManager>.Instance.NogroggyCoroutine = UnitySingletonPersistent<GameManager>.Instance.StartCoroutine(CalcNogroggy());
                    // The aim result at the moment of the hit is kept on GameManager next to the
                    // coroutine.
                    UnitySingletonPersistent<GameManager>.Instance.NogroggyTargetInfo = AimUtil.Aim();
                }
            }
        }

		playerAudio.TriggerHitHUD(firedSkill.hitPoint);
	}

    /// <summary>
    /// Keeps nogroggyPossible true for 0.5 s of scaled time, then clears it.
    /// </summary>
    private IEnumerator CalcNogroggy()
    {
        UnitySingletonPersistent<GameManager>.Instance.nogroggyPossible.Value = true;

        yield return new WaitForSeconds(0.5f);

        UnitySingletonPersistent<GameManager>.Instance.nogroggyPossible.Value = false;
    }

	protected void UseItemImpl(c_BattleFiredSkill firedSkill, c_BattlePlayerSkill playerItem)
	{
		AchievementUtil.UdpateBattleUseItem (playerItem);
	}

	/// <summary>
	/// Like HitImpl without vibration, camera impact, crosshair bounce or buffs. A gain uses the
	/// same shield-first rule as OnHitBuff. Damage goes to the 3D tracking UI at the Creature's
	/// transform instead of the HUD damage panel.
	/// </summary>
	protected void HitItemImpl(c_BattleFiredSkill firedSkill)
	{
		// SkillOption for user device
		ApplySkillOptions ();

		// HUD Hp
		UpdatePlayerStatus (firedSkill.targetHealth, firedSkill.targetShield, firedSkill.isShieldBreak);

		BattleUIManager.BaseScene.OnHit (firedSkill, PLAYERID);

		// HP 폰트 출력
        EffectUtil.ShowHudHitEffect(firedSkill);
        
        if (firedSkill.damage < 0)
        {
            if (firedSkill.shieldDamage < 0)
            {
                DamageUIRoot.Instance.ShowHpUpByType(HPPanel.HPType.MyShield, -firedSkill.damage);
            }
            else if (firedSkill.healthDamage < 0)
            {
                DamageUIRoot.Instance.ShowHpUpByType(HPPanel.HPType.MyHp, -firedSkill.damage);
            }
        }
        else if (firedSkill.damage > 0)
        {
            EffectUtil.ShowOnSpecialOption3DTrackingDamageUI(PLAYERID, firedSkill.shieldDamage, firedSkill.healthDamage, Creature.transform, Vector3.zero, Creature.GetInstanceID());
		}

		playerAudio.TriggerHitHUD(firedSkill.hitPoint);
	}

	/// <summary>
	/// Needs hud and aniBow set; the weapon animation type is reapplied every time the HUD is
	/// shown.
	/// </summary>
	public override void SetActive(bool is_active)
	{
		hud.gameObject.SetActive(is_active);		

		if (is_active) 
		{
			aniBow.SetWeaponType (BattlePlayer.Weapon.weaponCategory.ToAnimationWeaponType (), true);
		}
	}

	public void PlayerRevivalImpl(long casterIndex, int curHealth, int curShield)
	{
		playerAudio.StartLoopSound(true);
	}

    /// <summary>
    /// Shared by HitImpl, HitItemImpl and OnHitBuff. It reapplies the gyro settings from the
    /// current status and turns the crosshair hit collider off when disableCrosshairsColor is set.
    /// </summary>
    void ApplySkillOptions()
    {
        var status = BattlePlayer.Status;
        GyroUtil.ApplyGyroParameters(status);
        UnitySingleton<CrosshairsPosition>.Instance.EnableHitCollider = !status.disableCrosshairsColor;
    }

	public override void Update()
	{
	}
}
