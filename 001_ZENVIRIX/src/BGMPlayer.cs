/*
 * Static background-music player built on FMOD Studio. StartBGM loads the bank named "BGM_" plus
 * the event name through FmodAudioController, finds the event GUID and plays it at the option BGM
 * volume, and does not restart a GUID that is already playing. Stopping fades the event out and
 * parks it in stopBGMEvt; StopBGMUpdate, polled each frame by the controller's Update, releases it
 * once FMOD reports it stopped and then asks the controller to unload unused banks. In battle,
 * ApplyBGMState turns the health and shield ratios of the two players captured by
 * SetBattlePlayerInfo into FMOD parameters and switches a heartbeat loop on or off.
 */
using UnityEngine;

public class BGMPlayer {
    /// <summary>
    /// Values go to the event's "Transition" parameter as integers, and members for different
    /// screens reuse numbers: TITLE, WORLDMAP, PVE_INTRO_CUT and PVP_INTRO_CUT all send 0, and
    /// PVE_NORMAL and PVP_NORMAL both send 101.
    /// </summary>
    public enum TRANSITION {
        TITLE = 0,
        TITLE_SELECT = 50 + 1,

        LOBBY = 1,
        LOBBY_PVE = 10 + 0,
        LOBBY_SHOP = 20 + 0,
        LOBBY_RAID = 30 + 0,
        LOBBY_SUB = 40 + 0,
        LOBBY_MATCHING = 70 + 0,

        WORLDMAP = 0,
        WORLDMAP_BOSS_STATION = 10 + 1,

        PVE_INTRO_CUT = 0,
        PVE_NORMAL = 100 + 1,
        PVE_PHASE1 = 110 + 1,
        PVE_PHASE2 = 120 + 1,
        PVE_PHASE3 = 130 + 1,
        PVE_PHASE4 = 140 + 1,
        PVE_WIN_CUT = 200 + 1,
        PVE_WIN_RESULT = 250 + 1,
        PVE_LOSE_CUT = 300 + 1,
        PVE_LOSE_RESULT = 350 + 1,

        PVP_INTRO_CUT = 0,
        PVP_NORMAL = 100 + 1,
        PVP_WIN_CUT = 200 + 1,
        PVP_WIN_RESULT = 250 + 1,
        PVP_LOSE_CUT = 300 + 1,
        PVP_LOSE_RESULT = 350 + 1,
    }

    /// <summary>
    /// Battle references captured when a BGM starts and read by ApplyBGMState; StopBGM clears them.
    /// </summary>
    private static c_BattlePlayer battlePlayer = null;
    private static c_BattlePlayer battleEnemy;
    private static c_BattlePlayerAbility battlePlayerAbility;
    private static c_BattlePlayerAbility battleEnemyAbility;

    /// <summary>
    /// Percentages of shield and health already lost, recomputed on each ApplyBGMState call.
    /// </summary>
    private static float perPlayerEnergy;
    private static float perPlayerHp;
    private static float perEnemyHp;

    static string BGMBankName;
    static string BGMEventName;

    /// <summary>
    /// GUID of the BGM held in evt; StartBGM and PlayBGM compare against it so the same track is
    /// not restarted, and StopBGM empties it so the next start plays again.
    /// </summary>
    static string assetGUID;
    static FMOD.Studio.EventInstance evt;

    private static FMOD.Studio.EventInstance AmSound;

    /// <summary>
    /// Previous BGM left fading out after StopBGM; it is held until StopBGMUpdate sees it stopped,
    /// or released early when another stop happens.
    /// </summary>
    private static FMOD.Studio.EventInstance stopBGMEvt;
    private static FMOD.Studio.EventInstance heartSound;

    public static void StartBGM(string eventName) {
        FmodAudioController controller = FmodAudioController.Instance;
        BGMEventName = eventName;
        BGMBankName = "BGM_" + eventName;

        // banksLoader reports false for an unknown bank name and also when the linked bank type is
        // already current; in both cases nothing plays.
        if (controller.banksLoader(BGMBankName) == false) return;

        string guid = controller.FindFmodAsset(BGMBankName, BGMEventName);

        // A matching GUID means this track is already playing, so the method returns. A different
        // GUID first fades out the current BGM, even when the new GUID turns out to be empty.
        if (assetGUID != guid) {
            StopBGM();
        } else return;

        if (string.IsNullOrEmpty(guid)) {
            return;
        }

        PlayBGM(guid, BGMBankName, BGMEventName);
    }

    public static void StartAmSound(string eventName) {
        if (AmSound != null)
            StopAmSound();
        // The event is looked up in the bank of the last StartBGM call, so ambient events have to
        // live in the current BGM bank.
        string guid = FmodAudioController.I.FindFmodAsset(BGMBankName, eventName);

        AmSound = FmodHwal2Helper.Play(guid, Singleton<OptionInfo>.I.BGMVolume, 0, Vector3.zero, eventName);
    }

    public static void StopBGM(bool isDestroy = false) {
        if (evt == null) return;
        if (stopBGMEvt != null) {
            stopBGMEvt.release();
            stopBGMEvt = null;
        }

        evt.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
        // With isDestroy the instance is released at once and the bank type is reset. Otherwise it
        // is kept for StopBGMUpdate to release after the fade.
        if (isDestroy) {
            evt.release();
            FmodAudioController.Instance.CurBankType = BANKTYPE.NULL;
        } else {
            stopBGMEvt = evt;
        }
        evt = null;
        assetGUID = string.Empty;

        StopHeartSound();
        ClearBattlePlayerInfo();
    }

    public static void StopAmSound() {
        if (AmSound == null)
            return;
        AmSound.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
        AmSound.release();
        AmSound = null;
    }

    public static void StopBGMUpdate() {
        if (stopBGMEvt == null) return;
        FMOD.Studio.PLAYBACK_STATE state;
        stopBGMEvt.getPlaybackState(out state);
        // Only a fully stopped instance is released. banksUnloader keeps the bank named by
        // BGMBankName, which StopBGM leaves unchanged, so the last started BGM bank survives this
        // unload.
        if (state == FMOD.Studio.PLAYBACK_STATE.STOPPED) {
            stopBGMEvt.release();
            stopBGMEvt = null;
            FmodAudioController.Instance.banksUnloader();
        }
    }

    public static void StopHeartSound() {
        if (heartSound == null) return;

        heartSound.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);

        // Taken off the controller's loop list before release, so StopLoopSound no longer holds
        // this handle.
        FmodAudioController.Instance.RemoveLoopSound(heartSound);
        heartSound.release();

        heartSound = null;
    }

    public static void PlayBGM(string Guid, string bankName, string eventName) {
        // Creation is skipped when this GUID is already the current BGM. Battle references are
        // captured here so that ApplyBGMState can read them later.
        if (assetGUID != Guid) {
            evt = FmodHwal2Helper.Play(Guid, Singleton<OptionInfo>.I.BGMVolume, 0, Vector3.zero, eventName); // BGM
            assetGUID = Guid;
            SetBattlePlayerInfo();
        }
    }

    public static void PlayHeartSound() {
        // At most one heartbeat instance exists, so repeated calls while it plays do nothing.
        if (heartSound != null) return;

        heartSound = FmodAudioController.Instance.PlayBattleStateSound(FmodStateSoundPlayer.STATE.State_HeartBeat, Vector3.zero);
        heartSound.setVolume(Singleton<OptionInfo>.I.BGMVolume);
    }

    public static void SetBGMSoundVolume(float _volume) {
        // One volume is applied to the current BGM, the fading one, the ambient sound and the
        // heartbeat.
        if (evt != null) {
            evt.setVolume(_volume);
        }

        if (stopBGMEvt != null) {
            stopBGMEvt.setVolume(_volume);
        }

        if (AmSound != null) {
            AmSound.setVolume(_volume);
        }

        if (heartSound != null) {
            heartSound.setVolume(_volume);
        }
    }

    public static void SetBGMTransition(TRANSITION transitionEnum) {
        if (evt == null) {
            return;
        }

        evt.setParameterValue("Transition", (int)transitionEnum);
    }

    public static void SetBGMParameter(string paramName, float paramValue) {
        if (evt == null) {
            return;
        }

        evt.setParameterValue(paramName, paramValue);
    }

    public static void SetBattlePlayerInfo() {
        // With no battle players in Cache.Room, the earlier references stay as they were.
        if (Cache.Room.BattlePlayerList == null || Cache.Room.BattlePlayerList.Count == 0) {
            return;
        }

        battlePlayer = Cache.Room.Me;
        battleEnemy = Cache.Room.Enemy;
        battlePlayerAbility = Cache.Room.Me.Ability;
        battleEnemyAbility = Cache.Room.Enemy.Ability;
    }

    public static void ClearBattlePlayerInfo() {
        battlePlayer = null;
        battleEnemy = null;
        battlePlayerAbility = null;
        battleEnemyAbility = null;
    }

    public static void ApplyBGMState() {
        if (evt == null) return;
        if (Cache.Room.BattlePlayerList == null || Cache.Room.BattlePlayerList.Count == 0) {
            return;
        }

        // Each value is a current/max ratio. For example, health 30 of CalcHealth 120 gives 0.25,
        // which becomes 75 (percent lost) below.
        perPlayerEnergy = battlePlayer.Status.shield / (float)battlePlayerAbility.CalcShield;
        perPlayerHp = battlePlayer.Status.health / (float)battlePlayerAbility.CalcHealth;
        perEnemyHp = battleEnemy.Status.health / (float)battleEnemyAbility.CalcHealth;

        // If either side is at zero health, all three parameters are sent as 0 instead of 100.
        if (perEnemyHp == 0 || perPlayerHp == 0) {
            perPlayerEnergy = 0;
            perPlayerHp = 0;
            perEnemyHp = 0;
        } else {
            perPlayerEnergy = 100f - (perPlayerEnergy * 100f);
            perPlayerHp = 100f - (perPlayerHp * 100f);
            perEnemyHp = 100f - (perEnemyHp * 100f);
        }

        // PvP league and survival matches drive "HP_Enemy"; every other match type drives
        // "HP_Monster" with the same value.
        if (Cache.Room.MyMatchType == MatchType.PvPLeague || Cache.Room.MyMatchType == MatchType.Survival) {
            evt.setParameterValue("HP_Enemy", perEnemyHp);
        } else {
            evt.setParameterValue("HP_Monster", perEnemyHp);
        }

        evt.setParameterValue("HP_User", perPlayerHp);
        evt.setParameterValue("Shield", perPlayerEnergy);

        // Above 80 percent lost, that is under 20 percent health left, the heartbeat plays; the 0
        // from the zero-health case stops it.
        if (perPlayerHp > 80) {
            PlayHeartSound();
        } else {
            StopHeartSound();
        }
    }

    public static bool CheckCurrentBGMBankName(string bankName) {
        // Compares with the bank name stored by the last StartBGM call.
        if (BGMBankName.Equals(bankName)) {
            return true;
        }

        return false;
    }

    public static void CheckBGMSoundEnable(bool enable) {
        // Re-enabling restarts the last requested event. Disabling fades it out but keeps the name
        // for later.
        if (enable) {
            StartBGM(BGMEventName);
        } else {
            StopBGM();
        }
    }
}
