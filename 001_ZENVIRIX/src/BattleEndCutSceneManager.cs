/*
 * Plays the end-of-battle cut scenes and then hands control back to the caller's result and ending
 * callbacks. ProcessEnd stores the outcome and both callbacks, picks a branch by win or loss,
 * battle mode and timeout, and chains StartCutScene calls through nested completion lambdas; the
 * animation trigger for each step is chosen from room cache data such as hit points, shields,
 * health and weapon type. Where a chain runs, its last link invokes the callbacks and
 * OnFinishBattleEndCutScene. StartCutScene keeps one live prefab instance in cutSceneInstance and
 * shrinks its cameras through ChangeViewPortValue. viewPortTrans decides whether later viewport
 * changes animate or snap.
 */
using Events;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The PvP and PvE entry points have empty bodies, so ProcessEnd is the method that drives every
/// ending.
/// </summary>
public class BattleEndCutSceneManager : Singleton<BattleEndCutSceneManager>
{
    /// <summary>
    /// Records how the last animated viewport change ended. None means no interpolation has
    /// finished since ProcessEnd reset it, so ChangeViewPortValue animates; either Done value makes
    /// later changes snap at once.
    /// </summary>
    enum ViewPortTransition
    {
        None,
        SizeDownDone,
        SizeUpDone,
    }

    CutSceneSystem curCutScene = null;

    /// <summary>
    /// Stored on the instance so that completion lambdas running frames later can reach them. At
    /// the end, playEndingCallback always runs before openResultUICallback, and each ProcessEnd
    /// call overwrites both.
    /// </summary>
    Action playEndingCallback = null;
    Action openResultUICallback = null;

    /// <summary>
    /// Read only by OnFinishBattleEndCutScene, which runs after the chain, to decide whether the
    /// winner's pose must be restored.
    /// </summary>
    bool _isWin;
    /// <summary>
    /// Marks the target as dead, turns the letterbox view on and hides the battle UI. onDone then
    /// runs either immediately or once the camera has zoomed from the source player to the target
    /// player.
    /// </summary>
    public void PrepareLoseEnd(long sourceId, long targetId, Action onDone)
    {
        TheBasePlayer target = Singleton<PlayerManager>.I.GetPlayerSurely(targetId);
        target.OnPlayerDead(0);

        CameraUtil.ShowLetterBoxCameraView(true);
        Singleton<BattleUIManager>.Instance.ActiveBattleUI(false);

        // On a time-out there is no killing blow to frame, so the zoom is skipped and onDone runs
        // synchronously.
        if (Cache.Room.isTimeOut)
        {
            onDone();
        }
        else
        {
            CameraUtil.EndCutSceneZoomIn(sourceId, targetId, () => onDone());
        }
    }

    public void ProcessEndPvP(bool isWin, Action onFinish)
    {
    }

    public void ProcessEndPvE(bool isWin, Action onFinish)
    {
    }

    /// <summary>
    /// Turns the letterbox off and returns the current cut scene's cameras to full-screen height.
    /// It expects cutSceneInstance to have been set by StartCutScene.
    /// </summary>
    public void BattleEndingStart()
    {
        CameraUtil.ShowLetterBoxCameraView(false);

        var cutSceneSys = cutSceneInstance.GetComponent<CutSceneSystem>();
        if (cutSceneSys != null)
        {
            var cams = cutSceneSys.GetComponentsInChildren<Camera>();
            // A height of 1 gives a rect top of (1-1)*0.5 = 0. Whether the change animates depends
            // on viewPortTrans.
            ChangeViewPortValue(cams, 1f);
        }
    }

    /// <summary>
    /// Applies one cut-scene animation controller type to every human model in ModelManager's list
    /// and then to MyCharacter. Models with no skeletal object or no AnimSwitch are skipped.
    /// </summary>
    void SetCutSceneAnimCont(AnimationControllerType contType)
    {
        // set human anim controller type (for cutscene)
        for (int i = 0; i < Singleton<ModelManager>.I.GetHumanModelListCount(); i++)
        {
            SkeletalModel sm = Singleton<ModelManager>.I.GetHumanModelElementInList(i);

            if (sm != null && sm.SkeletalGameObject != null)
            {
                // human
                AnimSwitch anim = sm.SkeletalGameObject.GetComponent<AnimSwitch>();
                if (anim != null)
                {
                    anim.SetCutSceneAnimData(contType);
                }
            }
        }

        { // my
            // The local character is handled on its own, after the list loop.
            SkeletalModel sm = Singleton<ModelManager>.I.MyCharacter;
            if (sm != null && sm.SkeletalGameObject != null)
            {
                // human
                AnimSwitch anim = sm.SkeletalGameObject.GetComponent<AnimSwitch>();
                if (anim != null)
                {
                    anim.SetCutSceneAnimData(contType);
                }
            }
        }
    }


    // win Process order of operations
    // 1.win/lose
    // 2.PvP : play cutscenes (cam change)
    // 3.show result UI
    // 4.load lobby

    // lose Process order of operations
    // 1.win/lose
    // 2.PvP: show loser aiming animation with camShift
    // 3.show result UI
    // 4.load lobby

    public void ProcessEnd(bool isWin, Action resultUICallback, Action onFinish)
    {
        // Saved before any cut scene starts because every branch ends by calling these fields,
        // sometimes synchronously inside this method.
        playEndingCallback = onFinish;
        openResultUICallback = resultUICallback;

        UnitySingleton<BattleChatSingleton>.Instance.NowBattleChat.OnBattleEndCutSceneStart();

        _isWin = isWin;
        // The reset makes the first viewport change of this ending animate instead of snapping.
        viewPortTrans = ViewPortTransition.None;

        // 승패가 나면 게임 일시정지 막기(중도 이탈가능성 때문)
        UnitySingleton<GamePause>.Instance.DisablePauseButton();

        // 타임오버나서 이탈하면 레디가 사라지도록 만든 타게팅
        BattleUIManager.BaseScene.SetDestroyReadyfightForUserLeave();

        // Read from the battle status cache. OnFinishBattleEndCutScene checks the scene type
        // instead.
        BattleMode currentMode = Cache.Status.CurrentBattleMode;
        if (isWin == true)
        {
            Singleton<BattleUIManager>.Instance.TurnOffUI();
            // Team
            if (currentMode == BattleMode.PvP || currentMode == BattleMode.Survival)
            {
                // set win animation control type
                SetCutSceneAnimCont(Cache.Room.randAnimContType);

                CameraUtil.ShowLetterBoxCameraView(true);
                TheBasePlayer humanEnemy = Singleton<PlayerManager>.Instance.GetEnemyList().Find(x => x is TheHumanEnemy);
                humanEnemy.OnBattleEndCutSceneStart();

                // The team win runs three chained scenes: Win_Pvp_1 on the enemy, a shot variant
                // on the enemy, then a Win_Pvp_3 variant on the local character.
                StartCutScene(humanEnemy, CutSceneAniTrigger.Win_Pvp_1, () =>
                {
                    humanEnemy.Creature.InActiceStirrupOnly();

                    CutSceneAniTrigger trigger = CutSceneAniTrigger.INVALID_CUTSCENE_TYPE;

                    // Takes the first fired-skill record whose isDead is true. When there is none,
                    // the body-shot scene is used.
                    c_BattleFiredSkill battleFiredSkill = Cache.Room.BattleFiredSkillList.FirstOrDefault(x =>
                    {
                        // Determine the elements in the list
                        bool isB = true;

                        return x.isDead == isB;
                    });

                    if (battleFiredSkill == null)
                    {
                        // Do with the default animation
                        trigger = CutSceneAniTrigger.Win_Pvp_2_SHOT_BODY;
                    }
                    else
                    {
                        // Maps where the deciding shot landed to a scene: Head gives SHOT_HEAD,
                        // Body or PvpWeak gives SHOT_BODY, and either horse part gives SHOT_MOUNT.
                        // Any other hit point leaves INVALID_CUTSCENE_TYPE.
                        switch (battleFiredSkill.hitPoint)
                        {
                            case HitPoint.Head:
                                trigger = CutSceneAniTrigger.Win_Pvp_2_SHOT_HEAD;
                                break;

                            case HitPoint.PvpWeak:
                            case HitPoint.Body:
                                trigger = CutSceneAniTrigger.Win_Pvp_2_SHOT_BODY;
                                break;

                            case HitPoint.HorseHead:
                            case HitPoint.HorseBody:
                                trigger = CutSceneAniTrigger.Win_Pvp_2_SHOT_MOUNT;
                                break;
                        }
                    }

                    StartCutScene(humanEnemy, trigger, () =>
                    {
                        // The final clip must match the controller set by
                        // SetCutSceneAnimCont(randAnimContType) at the start of this branch. For
                        // example, RAND2 with a Wolf body gives Win_Pvp_3_B_Wolf, while RAND2 with
                        // another body gives Win_Pvp_3_B.
                        VehicleBodyType type = Singleton<ModelManager>.I.MyVechicle.ModelBodyType;
                        CutSceneAniTrigger auxTrigger = CutSceneAniTrigger.INVALID_CUTSCENE_TYPE;
                        switch (Cache.Room.randAnimContType)
                        {
                            case AnimationControllerType.CUT_SCENE_PVP_WIN_RAND1:
                                if (type == VehicleBodyType.Wolf)
                                {
                                    auxTrigger = CutSceneAniTrigger.Win_Pvp_3_A_Wolf;
                                }
                                else
                                {
                                    auxTrigger = CutSceneAniTrigger.Win_Pvp_3_A;
                                }
                                break;
                            case AnimationControllerType.CUT_SCENE_PVP_WIN_RAND2:
                                if (type == VehicleBodyType.Wolf)
                                {
                                    auxTrigger = CutSceneAniTrigger.Win_Pvp_3_B_Wolf;
                                }
                                else
                                {
                                    auxTrigger = CutSceneAniTrigger.Win_Pvp_3_B;
                                }
                                break;
                            case AnimationControllerType.CUT_SCENE_PVP_WIN_RAND3:
                                if (type == VehicleBodyType.Wolf)
                                {
                                    auxTrigger = CutSceneAniTrigger.Win_Pvp_3_C_Wolf;
                                }
                                else
                                {
                                    auxTrigger = CutSceneAniTrigger.Win_Pvp_3_C;
                                }
                                break;
                        }

                        // This last scene plays on the local character rather than the enemy, and
                        // its completion ends the whole ending sequence.
                        StartCutScene(Singleton<PlayerManager>.Instance.MyPlayerCharacter, auxTrigger, () =>
                        {
                            playEndingCallback();
                            openResultUICallback();

                            OnFinishBattleEndCutScene();
                        });
                    });
                });
            }
            else
            {
                // Every enemy is told the cut scene has started, but only the last one plays
                // WinPve. With three enemies, indices 0 and 1 continue and index 2 plays. With an
                // empty list, nothing plays and the callbacks are not reached.
                TheBasePlayer[] enemies = Singleton<PlayerManager>.Instance.GetEnemyList().ToArray();
                // Monster can be several players at the same time, so control
                for (int i = 0; i < enemies.Length; i++)
                {
                    enemies[i].OnBattleEndCutSceneStart();
                    if (i != enemies.Length - 1)
                    {
                        continue;
                    }
                    StartCutScene(enemies[i], CutSceneAniTrigger.WinPve, () =>
                    {
                        playEndingCallback();
                        openResultUICallback();

                        OnFinishBattleEndCutScene();
                    });
                }
            }
        }
        else
        {
            Singleton<BattleUIManager>.Instance.TurnOffUI();

            // "Until the end of the move when a character defeat should be placed in position zero"
            List<TheBasePlayer> players = Singleton<PlayerManager>.Instance.GetEnemyList();
            // Only PLAYER, MONSTER_A and MONSTER_B entries get their local position and rotation
            // reset to zero. Other types keep their transforms.
            foreach (TheBasePlayer player in players)
            {
                switch(player.Type)
                {
                    case TheBasePlayer.PlayerType.PLAYER:           // my
                    case TheBasePlayer.PlayerType.MONSTER_A:        // pve1
                    case TheBasePlayer.PlayerType.MONSTER_B:        // pve2
                        player.Transform.localPosition = Vector3.zero;
                        player.Transform.localRotation = Quaternion.identity;
                        break;
                }
            }

            // On a time-out, or in modes other than PvP and Survival, no cut scene plays. The
            // callbacks and OnFinishBattleEndCutScene then run synchronously, before the trailing
            // lines of ProcessEnd.
            if (Cache.Room.isTimeOut == false)
            {
                // Team
                if (currentMode == BattleMode.PvP || currentMode == BattleMode.Survival)
                {
                    CameraUtil.ShowLetterBoxCameraView(true);
                    TheBasePlayer humanEnemy = Singleton<PlayerManager>.Instance.GetEnemyList().Find(x => x is TheHumanEnemy);
                    humanEnemy.OnBattleEndCutSceneStart();

                    AnimationControllerType contType = AnimationControllerType.INVALID;
                    // The enemy's weapon category picks the losing controller. A category not
                    // listed leaves contType INVALID, which is still passed to
                    // SetCutSceneAnimCont.
                    switch (Cache.Room.Enemy.Weapon.weaponCategory)
                    {
                        case ItemSubCategory.ShortBow:
                        case ItemSubCategory.CompositeBow:
                        case ItemSubCategory.LongBow:
                            contType = AnimationControllerType.CUT_SCENE_PVP_LOSE_BOW;
                            break;

                        case ItemSubCategory.Crossbow:
                        case ItemSubCategory.RepeatCrossbow:
                            contType = AnimationControllerType.CUT_SCENE_PVP_LOSE_CROSSBOW;
                            break;

                        case ItemSubCategory.HandCrossbow:
                            contType = AnimationControllerType.CUT_SCENE_PVP_LOSE_HCROSSBOW;
                            break;
                    }

                    // set lose animation control type
                    if (currentMode == BattleMode.PvP || currentMode == BattleMode.Survival)
                    {
                        SetCutSceneAnimCont(contType);
                    }

                    // The loss chain has two scenes: Lose_Pvp_1 on the enemy, then a variant
                    // chosen from the enemy's remaining defence.
                    StartCutScene(humanEnemy, CutSceneAniTrigger.Lose_Pvp_1, () =>
                    {
                        CutSceneAniTrigger trigger = CutSceneAniTrigger.INVALID_CUTSCENE_TYPE;
                        c_BattlePlayerStatus battlePlayerStat = Cache.Room.BattlePlayerStatusList.Find(x => x.playerId == Cache.Room.Enemy.playerId);
                        c_BattlePlayerAbility battlePlayerAbility = Cache.Room.BattlePlayerAbilityList.Find(x => x.playerId == Cache.Room.Enemy.playerId);

                        // Any remaining shield picks variant C. Otherwise the health ratio
                        // decides: health 30 of CalcHealth 100 gives 0.3, which is above 0.25, so
                        // B; health 25 gives exactly 0.25, which is not above it, so A. The float
                        // cast avoids integer division.
                        if (battlePlayerStat.shield > 0)
                        {
                            trigger = CutSceneAniTrigger.Lose_Pvp_2_C;
                        }
                        else
                        {
                            float remainHpRatio = battlePlayerStat.health / (float)(battlePlayerAbility.CalcHealth);

                            if (remainHpRatio > 0.25f)
                            {
                                trigger = CutSceneAniTrigger.Lose_Pvp_2_B;
                            }
                            else
                            {
                                trigger = CutSceneAniTrigger.Lose_Pvp_2_A;
                            }
                        }

                        StartCutScene(humanEnemy, trigger, () =>
                        {
                            playEndingCallback();
                            openResultUICallback();

                            OnFinishBattleEndCutScene();
                        });
                    });
                }
                else
                {
                    // A loss in the other battle modes skips the cut scene entirely.
                    playEndingCallback();
                    openResultUICallback();

                    OnFinishBattleEndCutScene();
                }
            }
            else
            {
                playEndingCallback();
                openResultUICallback();

                OnFinishBattleEndCutScene();
            }
        }

        // Runs after every branch. On cut-scene paths it runs while the first scene is still
        // playing; on synchronous paths it runs after OnFinishBattleEndCutScene has already
        // executed.
        Singleton<PlayerManager>.Instance.RepPlayer.OnBattleEndCutSceneStart();

        if (Singleton<PlayerManager>.I.MyPlayerCharacter != null)
        {
            Singleton<PlayerManager>.I.MyPlayerCharacter.OnBattleEndCutSceneStart();
        }

        // Handle Skill slots to swap positions
        Singleton<BattleUIManager>.I.LockSkillSlot = false;

        // Cleared at the start of the ending, regardless of which branch was taken.
        Singleton<BattleUIManager>.I.HoldingArrowLoader = false;
    }

    /// <summary>
    /// Shared tail of every ending path. It takes the local character off the saddle, restores the
    /// winner's pose in PvP or Survival scenes, notifies all enemies and the local character that
    /// the cut scene ended, then updates the battle chat and fires the round effect event.
    /// </summary>
    private void OnFinishBattleEndCutScene()
    {
        if (Singleton<PlayerManager>.I.MyPlayerCharacter != null)
        {
            Singleton<PlayerManager>.I.MyPlayerCharacter.UnLinkPlayerOnSaddle();
        }

        SceneType currentScene = GameManager.Instance.GetCurrentScene();
        // Checks the current scene type, not the cached BattleMode used by ProcessEnd.
        if (currentScene == SceneType.Pvp || currentScene == SceneType.Survival)
        {
            if (_isWin == true)
            {
                Singleton<PlayerManager>.Instance.MyPlayerCharacter.SetActive(true);

                // 승자의 등은 제자리로 돌려준다.	    
                Singleton<PlayerManager>.Instance.MyPlayerCharacter.Creature.EnableTargetSpineAngle(false);
                Singleton<PlayerManager>.Instance.MyPlayerCharacter.Creature.EnableBottomLayer(false);
            }
        }

        TheBasePlayer[] enemies = Singleton<PlayerManager>.Instance.GetEnemyList().ToArray();
        for (int i = 0; i < enemies.Length; i++)
        {
            enemies[i].OnBattleEndCutSceneEnd();
        }

        if (Singleton<PlayerManager>.I.MyPlayerCharacter != null)
        {
            Singleton<PlayerManager>.I.MyPlayerCharacter.OnBattleEndCutSceneEnd();
        }

        UnitySingleton<BattleChatSingleton>.Instance.NowBattleChat.OnBattleResult();

        // 라운드 이펙트
        EventManager.TriggerEvent(new RunEffectEvent(false, false, null));
    }

    /// <summary>
    /// The single live cut scene object. StartCutScene destroys the previous instance before
    /// creating a new one, and the completion clears the reference unless the instance has
    /// IsEndNotDeactive set. In that case it stays until the next StartCutScene or StopCutScene
    /// destroys it.
    /// </summary>
    private GameObject cutSceneInstance;
    public GameObject CurCutSceneInst
    {
        get { return cutSceneInstance; }
    }

    /// <summary>
    /// Plays one cut scene for the player and trigger and calls onEndCutSceneCallback when it ends.
    /// When no scene applies, the callback is called immediately, so the chains in ProcessEnd still
    /// reach their end.
    /// </summary>
    protected void StartCutScene(TheBasePlayer player, CutSceneAniTrigger trigger, Action onEndCutSceneCallback)
    {
        if (cutSceneInstance != null)
        {
            GameObject.Destroy(cutSceneInstance);
        }

        // Magic Filed, Barricade idle State does not have a win / lose state in the field
        if (player is TheHumanEnemy && trigger == CutSceneAniTrigger.Idle)
        {
            // A human enemy with the Idle trigger has no scene to play, so the player's cut scene
            // is ended and the chain moves on synchronously.
            player.OnBattleEndCutSceneEnd();
            onEndCutSceneCallback();
            return;
        }

        // the specified cutscene and returns the prefeb table data that corresponds
        CutSceneData cutSceneData = player.Creature.GetCutScene(trigger);

        // A missing table entry or prefab ends the step the same way, without instantiating
        // anything.
        if (cutSceneData == null || cutSceneData.prefab == null)
        {
            player.OnBattleEndCutSceneEnd();
            onEndCutSceneCallback();
            return;
        }

        GameObject prefeb = cutSceneData.prefab.gameObject;
        // The creature's local rotation is cleared before the scene attaches players, so the
        // prefab's layout starts from a known facing.
        player.Creature.transform.localRotation = Quaternion.identity;

        cutSceneInstance = GameObject.Instantiate(prefeb);
        CutSceneSystem css = cutSceneInstance.GetComponent<CutSceneSystem>();
        css.SetCutSceneAni();

        // The local character is attached to the Me dummy when present.
        if (Singleton<PlayerManager>.I.MyPlayerCharacter != null)
        {
            css.Attach(Singleton<PlayerManager>.I.MyPlayerCharacter.Transform, CutSceneDummyType.Me);
        }

        // Subordinate ranking PC
        List<TheHumanAlly> allyList = Singleton<PlayerManager>.I.GetAllyList();
        for (int i = 0; i < allyList.Count; i++)
        {
            // Allies go into consecutive dummy slots starting at 20. For example, the third ally
            // (i = 2) uses slot 22.
            css.Attach(allyList[i].Transform, (CutSceneDummyType)(20 + i));
        }

        // Monster Owner
        List<TheBasePlayer> enemyList = Singleton<PlayerManager>.I.GetEnemyList();
        for (int i = 0; i < enemyList.Count; i++)
        {
            // Every enemy is attached to the same Enemy dummy type.
            css.Attach(enemyList[i].Transform, CutSceneDummyType.Enemy);
        }

        // cut scene location
        MapEngineAttach mapEngineAttach = MapEngineAttach.None;
        // Picks the map anchor for the scene from the trigger family. A trigger outside these
        // groups leaves None.
        if (trigger == CutSceneAniTrigger.Idle)
        {
            mapEngineAttach = MapEngineAttach.StartCutScenePoint;
        }
        else if (trigger == CutSceneAniTrigger.WinPve)
        {
            mapEngineAttach = MapEngineAttach.Win_CutScenePointPve;
        }
        else if (trigger == CutSceneAniTrigger.Win_Pvp_1 ||
            trigger == CutSceneAniTrigger.Win_Pvp_2 ||
            trigger == CutSceneAniTrigger.Win_Pvp_2_SHOT_BODY ||
            trigger == CutSceneAniTrigger.Win_Pvp_2_SHOT_HEAD ||
            trigger == CutSceneAniTrigger.Win_Pvp_2_SHOT_MOUNT)
        {
            mapEngineAttach = MapEngineAttach.PVP_Win;
        }
        else if (trigger == CutSceneAniTrigger.Victory_Pvp ||
          trigger == CutSceneAniTrigger.Win_Pvp_3_A ||
          trigger == CutSceneAniTrigger.Win_Pvp_3_B ||
          trigger == CutSceneAniTrigger.Win_Pvp_3_C ||
          trigger == CutSceneAniTrigger.Win_Pvp_3_A_Wolf ||
          trigger == CutSceneAniTrigger.Win_Pvp_3_B_Wolf ||
          trigger == CutSceneAniTrigger.Win_Pvp_3_C_Wolf)
        {
            mapEngineAttach = MapEngineAttach.PVP_Victory;
        }
        else if (trigger == CutSceneAniTrigger.Lose_Pvp_1 ||
          trigger == CutSceneAniTrigger.Lose_Pvp_2 ||
          trigger == CutSceneAniTrigger.Lose_Pvp_2_A ||
          trigger == CutSceneAniTrigger.Lose_Pvp_2_B ||
          trigger == CutSceneAniTrigger.Lose_Pvp_2_C)
        {
            mapEngineAttach = MapEngineAttach.PVP_Lose;
        }

        // viewport looks
        SceneType currentScene = GameManager.Instance.GetCurrentScene();
        // In PvP and Survival scenes the cameras shrink to height 0.8, which centres the image
        // with a top of 0.1.
        if (currentScene == SceneType.Pvp || currentScene == SceneType.Survival)
        {
            Camera[] cams = css.GetComponentsInChildren<Camera>();
            ChangeViewPortValue(cams, 0.8f);
        }

        css.PlayAnimation(() =>
        {
            // An instance with IsEndNotDeactive set keeps its reference, so StopCutScene or the
            // next StartCutScene can still destroy it.
            if (css.IsEndNotDeactive == false)
            {
                cutSceneInstance = null;
            }
            onEndCutSceneCallback();
        }, true, mapEngineAttach, player.Creature.SizeType);
    }

    /// <summary>
    /// Centres a band of the given height, with top = (1 - height) / 2; for example, 0.8 gives 0.1.
    /// Before any transition has finished, the change animates on a GameManager coroutine;
    /// afterwards it snaps.
    /// </summary>
    void ChangeViewPortValue(Camera[] cams, float height)
    {
        float top = (1f - height) * 0.5f;

        if (viewPortTrans == ViewPortTransition.SizeDownDone ||
            viewPortTrans == ViewPortTransition.SizeUpDone)
        {
            DirectViewPort(cams, height);
        }
        else
        {
            GameManager.Instance.StartCoroutine(InterpolateViewPort(cams, top, height, (beginH, targetH) =>
            {
                // The state records the direction of the finished change. Equal heights never
                // reach this callback, because the coroutine exits first.
                if (beginH < targetH)
                {
                    viewPortTrans = ViewPortTransition.SizeUpDone;
                }
                else if (beginH > targetH)
                {
                    viewPortTrans = ViewPortTransition.SizeDownDone;
                }
            }));
        }
    }

    void DirectViewPort(Camera[] cams, float targetHeight)
    {
        // Sets the rect at once, using the same centring rule as ChangeViewPortValue.
        float top = (1f - targetHeight) * 0.5f;
        foreach (Camera cam in cams)
        {
            cam.rect = new Rect(0, top, 1, targetHeight);
        }
    }

    /// <summary>
    /// Animates each camera in turn from its current rect to the target, calling onDone for each
    /// camera that finishes. A camera already at the target height ends the whole coroutine, and
    /// later cameras are left untouched.
    /// </summary>
    IEnumerator InterpolateViewPort(Camera[] cams, float targetTop, float targetHeight, Action<float, float> onDone)
    {
        // The shared view of the camera is enough to one of the camera vision.
        foreach (Camera cam in cams)
        {
            float beginTop = cam.rect.yMin;
            float beginHeight = cam.rect.height;

            // same size, ignore
            if (beginHeight == targetHeight)
                yield break;

            float t = 0f;
            while (true)
            {
                // At 60 fps, t grows by about 0.025 per frame, so a transition takes about 40
                // frames, roughly 0.67 seconds.
                t += (Time.deltaTime * 1.5f);

                // Mathf.Lerp clamps t to 1, so the final step lands exactly on the target even
                // when t has overshot.
                float top = Mathf.Lerp(beginTop, targetTop, t);
                float height = Mathf.Lerp(beginHeight, targetHeight, t);

                cam.rect = new Rect(0, top, 1, height);

                if (t >= 1f)
                {
                    onDone(beginHeight, targetHeight);
                    break;
                }
                else
                {
                    yield return null;
                }
            }
        }
    }

    /// <summary>
    /// Ends and destroys the live cut scene. Instances with IsEndNotDeactive also get EndDestroy
    /// before the object is deactivated and destroyed. The reference itself is not cleared here.
    /// </summary>
    public void StopCutScene()
    {
        if (cutSceneInstance)
        {
            CutSceneSystem cutSceneSys = cutSceneInstance.GetComponent<CutSceneSystem>();

            if (cutSceneSys.IsEndNotDeactive)
            {
                cutSceneSys.End();
                cutSceneSys.EndDestroy();
            }
            else
            {
                cutSceneSys.End();
            }

            cutSceneInstance.SetActive(false);
            GameObject.Destroy(cutSceneInstance);
        }
    }

    /// <summary>
    /// Shared by ChangeViewPortValue and its coroutine callback, and reset to None by each
    /// ProcessEnd call.
    /// </summary>
    ViewPortTransition viewPortTrans;
}
