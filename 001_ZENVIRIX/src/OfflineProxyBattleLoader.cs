/*
 * Sets up an offline battle from the shared OfflineProxyConfig singleton. Awake starts Init, which
 * loads table data and base assets, applies the stage's mode config and picks the Pvp or Pve next
 * scene. When the battle scene loads, OnSceneLoaded applies the inspector overrides for the local
 * player, passes the config into Cache and builds the local human and vehicle models; enemy
 * overrides are applied there only in PvP. OnMatchCompleted later fills the enemy cache and, in
 * monster modes, overrides monster data and adds allies. The overrides change the shared config in
 * place, so each must run before the cache step that reads it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;


/// <summary>
/// The public fields below are serialized by Unity and set in the inspector; the battle callbacks
/// read them when they run.
/// </summary>
public class OfflineProxyBattleLoader : UnitySingletonPersistent<OfflineProxyBattleLoader>, IOfflineProxyBattleLoader
{
    /// <summary>
    /// Each non-Empty value is cast to int and handed to AddConsumableItem as the item id; Empty
    /// (0) leaves that slot untouched.
    /// </summary>
    public enum ConsumableItemSlotType
    {
        Empty = 0,
        Item800001_Dumpling = 20007,
        Item800002_Rice = 20008,
        Item800003_Spur = 20009,
        Item800004_MirrorImage = 20010,
    }

    /// <summary>
    /// The numeric value is the health written to both the status and the ability entry, e.g.
    /// Health_10 sets both to 10.
    /// </summary>
    public enum HealthOverrideType
    {
        DontOverride = 0,
        Health_1 = 1,
        Health_10 = 10,
        Health_100 = 100,
        Health_1000 = 1000,
        Health_9999 = 9999,
    }

    public enum CharacterOverrideType
    {
        DontOverride = 0,
        Normal = 1,
        Big = 2,
        Small = 3,
    }

    /// <summary>
    /// Throws for DontOverride as well as unknown values, so callers must filter DontOverride
    /// first, as both character override methods do.
    /// </summary>
    public static BodyType CharacterOverrideTypeToBodyType(CharacterOverrideType type)
    {
        switch (type)
        {
            case CharacterOverrideType.Normal:
                return BodyType.Normal;
            case CharacterOverrideType.Big:
                return BodyType.Big;
            case CharacterOverrideType.Small:
                return BodyType.Small;
            default:
                throw new Hwal2ClientException("Invalid CharacterOverrideType:{0}".With(type));
        }
    }

    /// <summary>
    /// These values are keys into GetWeaponTable, not the item ids sent to the helper.
    /// </summary>
    public enum WeaponOverrideType
    {
        DontOverride = 0,
        Item31_ShortBow = 31,
        Item32_CompositeBow = 32,
        Item33_LongBow = 33,
        Item34_CrossBow = 34,
        Item35_RepeatedCrossBow = 35,
        Item36_HandCrossBow = 36,
    }

    /// <summary>
    /// Only Horse maps to a vehicle item id in OverrideVehicle.
    /// </summary>
    public enum VehicleOverrideType
    {
        DontOverride = 0,
        Horse = 1,
    }

    /// <summary>
    /// A non-DontOverride value is cast to int and used as the monster id; DontOverride falls back
    /// to the stage's MonsterId.
    /// </summary>
    public enum MonsterOverrideType
    {
        DontOverride = 0,
        Monster01_LighteningArcher = 1,
        Monster02_LightningCow = 2,
        Monster03_LightningWolf = 3,
        Monster04_FireArcher = 4,
        Monster05_FireGiant = 5,
        Monster06_FireDragon = 6,
        Monster07_FireArcher = 7,
        Monster08_GrimReaper = 8,
        Monster09_WhiteTiger = 9,
        Monster10_AbyssLancer = 10,
        Monster11_GrimReaper = 11,
        Monster12_Ogre = 12,
        Monster13_FireArcher = 13,
        Monster14_FrozenGiant = 14,
        Monster15_IceWolf = 15,
        Monster16_DwarfLancer = 16,
        Monster17_GrimReaper = 17,
        Monster18_GiantDragon = 18,
    }

    /// <summary>
    /// Values after DontOverride are implicit and consecutive: Arena is 1, Chapter01_Boss is 2 and
    /// TestMap is 18.
    /// </summary>
    public enum MapOverrideType
    {
        DontOverride = 0,
        Arena,
        Chapter01_Boss,
        Chapter01_Normal,
        Chapter02_Boss,
        Chapter02_Normal,
        Chapter03_Boss,
        Chapter03_Normal,
        Chapter04_Boss,
        Chapter04_Normal,
        Chapter05_Boss,
        Chapter05_Normal,
        Chapter06_Boss,
        Chapter06_Normal,
        Chapter07_Boss,
        Chapter07_Normal,
        Chapter08_Boss,
        Chapter08_Normal,
        TestMap
    }

    public enum ModeType
    {
        Pvp = 0,
        PveB_Mode01_LighteningArcher = 1,
        PveC_Mode02_LightningCow = 2,
        PveD_Mode03_LightningWolf = 3,
        PveB_Mode04_FireArcher = 4,
        PveC_Mode05_FireGiant = 5,
        PveD_Mode06_FireDragon = 6,
        PveB_Mode07_HornLancer = 7,
        PveC_Mode08_WindForceHorse = 8,
        PveD_Mode09_WhiteTiger = 9,
        PveB_Mode10_AbyssLancer = 10,
        PveC_Mode11_GrimReaper = 11,
        PveD_Mode12_Ogre = 12,
        PveB_Mode13_Executioner = 13,
        PveC_Mode14_FrozenGiant = 14,
        PveD_Mode15_IceWolf = 15,
        PveB_Mode16_DwarfLancer = 16,
        PveC_Mode17_StoneGiant = 17,
        PveD_Mode18_GiantDragon = 18
    }

    /// <summary>
    /// Copied into MigrationConfig.MigrationEnum before any table loads, so it chooses the
    /// table-info URL.
    /// </summary>
    public MigrationConfig.Migration DataMigration;


    /// <summary>
    /// Decides the BattleMode in Init, OnSceneLoaded and OnMatchCompleted, and selects the l_Stage
    /// row used for the default monster.
    /// </summary>
    public int StageId;
    public MapOverrideType OverrideMap;
    public string TestMapName;
    public CharacterOverrideType OverrideMyCharacter;
    public CharacterOverrideType OverrideEnemyCharacter;
    public MonsterOverrideType OverrideMonster;
    public WeaponOverrideType OverrideMyWeapon;
    public WeaponOverrideType OverrideEnemyWeapon;
    public VehicleOverrideType OverrideMyVehicle;
    public VehicleOverrideType OverrideEnemyVehicle;
    public HealthOverrideType OverrideMyHealth;
    public HealthOverrideType OverrideEnemyHealth;
    /// <summary>
    /// Both AddAlliesConfig and CreateAllyCharacters loop this many times, and only in CType and
    /// DType modes; zero adds no allies.
    /// </summary>
    public int AllyCount;
    public ConsumableItemSlotType MyItemSlot1;
    public ConsumableItemSlotType MyItemSlot2;
    public ConsumableItemSlotType EnemyItemSlot1;
    public ConsumableItemSlotType EnemyItemSlot2;
    /// <summary>
    /// One count is used for both slots of both sides.
    /// </summary>
    public int ItemCount;

    /// <summary>
    /// Used only in CType and DType modes; the remaining non-PvP modes pass 0 instead.
    /// </summary>
    public int RandomPveWeakPointIndex;

    /// <summary>
    /// A non-zero value replaces the item id at index 0 to 3 of the enemy's ListPlayerItem in
    /// OverrideEnemyArmor; 0 keeps the existing item.
    /// </summary>
    public int HelmetOverride = 0;
    public int ChestOverride = 0;
    public int ArmsOverride = 0;
    public int BootsOverride = 0;

    public GameObject OfflineHudModel;
    public string BotAIScpript;

	#region Instanceless API

	/// <summary>
	/// Local overrides change config.Me and config.Room before FillMyCache reads config.Me, so
	/// Cache receives the overridden data; the models are then built from that same updated
	/// config.Me.
	/// </summary>
	void IOfflineProxyBattleLoader.OnSceneLoaded()
	{
        OverrideMyCharacterConfig(OverrideMyCharacter);
        OverrideMyWeaponConfig(OverrideMyWeapon);
        OverrideMyVehicleConfig(OverrideMyVehicle);
        OverrideMyHealthConfig(OverrideMyHealth);
        TryAddMyItemConfig(MyItemSlot1, MyItemSlot2, ItemCount);

        FillStatusCache();
        FillMyCache();

        CreateHumanLocalCharacter();

        // Enemy overrides run only in PvP and after the local cache is filled; the enemy cache
        // itself is filled later in OnMatchCompleted, so these changes reach it.
        BattleMode mode = OfflineProxyBattleLoaderHelper.ModeIdToBattleMode(StageId);
        if (mode == BattleMode.PvP)
        {
            OverrideEnemyCharacterConfig(OverrideEnemyCharacter);
            OverrideEnemyWeaponConfig(OverrideEnemyWeapon);
            OverrideEnemyVehicleConfig(OverrideEnemyVehicle);
            OverrideEnemyHealthConfig(OverrideEnemyHealth);
            TryAddEnemyItemConfig(EnemyItemSlot1, EnemyItemSlot2, ItemCount);
        }
	}

    /// <summary>
    /// Assumes ListPlayerItem is ordered helmet, chest, arms, boots; each set override needs an
    /// entry at its index, or indexing throws.
    /// </summary>
    private void OverrideEnemyArmor()
    {
        OfflineProxyConfig config = UnitySingletonPersistent<OfflineProxyConfig>.I;

        if (HelmetOverride != 0)
        {
            config.Enemy.ListPlayerItem[0].ItemId = HelmetOverride;
        }

        if (ChestOverride != 0)
        {
            config.Enemy.ListPlayerItem[1].ItemId = ChestOverride;
        }

        if (ArmsOverride != 0)
        {
            config.Enemy.ListPlayerItem[2].ItemId = ArmsOverride;
        }

        if (BootsOverride != 0)
        {
            config.Enemy.ListPlayerItem[3].ItemId = BootsOverride;
        }
    }

	/// <summary>
	/// Any exception here is logged and not rethrown, so a failing step skips the rest, including
	/// building the enemy cache.
	/// </summary>
	IEnumerator IOfflineProxyBattleLoader.OnMatchCompleted()
	{
        try
        {
            // Each branch ends in FillEnemyCache, which appends one enemy entry to
            // Cache.ListUserCache per call.
            BattleMode mode = OfflineProxyBattleLoaderHelper.ModeIdToBattleMode(StageId);
            if (mode == BattleMode.PvP)
            {
                FillEnemyCache();
            }
            else if (mode == BattleMode.DType || mode == BattleMode.CType)
            {
                // In CType and DType the monster, breakable parts and ally battle entries are
                // written into config before FillEnemyCache reads config.Enemy and before ally
                // models are created, so the ally ids line up.
                OverrideMonsterConfig(this.OverrideMonster, StageId, RandomPveWeakPointIndex);
                OverrideBreakablePartsConfig();

                AddAlliesConfig(AllyCount);

                FillEnemyCache();
                CreateAllyCharacters();
            }
            else
            {
                // Remaining modes (AType and BType pass Init) get the monster override with weak
                // point 0 and no allies.
                OverrideMonsterConfig(this.OverrideMonster, StageId, 0);
                FillEnemyCache();
            }
        }
        catch (Exception e)
        {
            BattleLog.LogError(e.ToString());
        }

		// Being an iterator, all the work above runs on the first MoveNext, not when the method is
		// called.
		yield break;
	}
    #endregion

    protected override void Awake()
	{
        base.Awake();

        // When base.Awake sets isAwakeDestroy, this instance stops here and never starts Init.
        if (isAwakeDestroy)
        {
            return;
        }

        OfflineProxyConfig proxyConfig = UnitySingletonPersistent<OfflineProxyConfig>.I;
        // Without an enabled proxy config nothing is loaded and no next scene is chosen.
        if (proxyConfig == null || !proxyConfig.Enable)
        {
            BattleLog.LogError("You cannot run this scene without an enabled offline proxy.");
            return;
        }

        StartCoroutine(Init());
	}

    private IEnumerator Init()
    {
        // Tables and assets must finish loading before the mode config and scene choice that
        // follow.
        yield return StartCoroutine(InitLobbyResources());

        OfflineProxyBattleLoaderHelper.SetModeConfig(StageId);

        BattleMode mode = OfflineProxyBattleLoaderHelper.ModeIdToBattleMode(StageId);
        if (mode == BattleMode.PvP)
        {
            UnitySingletonPersistent<GameManager>.Instance.SetNextScene(SceneType.Pvp);
        }
        else if (mode == BattleMode.AType || mode == BattleMode.BType || mode == BattleMode.CType || mode == BattleMode.DType)
        {
            UnitySingletonPersistent<GameManager>.Instance.SetNextScene(SceneType.Pve);
        }
        else
        {
            // An exception thrown inside a coroutine is logged by Unity and ends it, so
            // InitAudioController is skipped for an unknown mode.
            throw new Exception("Invalid Offline Proxy Mode");
        }
        
        UnitySingletonPersistent<GameManager>.Instance.InitAudioController();
    }

    private IEnumerator InitLobbyResources()
    {
        // Must be assigned first, because the URL on the next load is built from MigrationEnum.
        MigrationConfig.MigrationEnum = DataMigration;

        l_TableLoader loader = new l_TableLoader();
        // Verifiers are cleared before a fresh load so none from an earlier load remain.
        l_TableLoader.TableVerifiers.Clear();
        yield return StartCoroutine(loader.LoadData(this, MigrationConfig.URL_Tableinfo(MigrationConfig.MigrationEnum)));
        // Runs only after LoadData has finished, since the yield above waits for it.
        l_Item.IntegrateData();


        yield return StartCoroutine(LoadBaseAsset(this));
    }
    
    /// <summary>
    /// Runs its coroutines on the given listener; if downloads are already complete it returns at
    /// once and also skips the common resource load.
    /// </summary>
    public static IEnumerator LoadBaseAsset(MonoBehaviour listener)
    {
        if (UnitySingletonPersistent<AssetDownloadManager>.Instance.Completed)
        {
            yield break;
        }

        AssetDownloadStatus status = new AssetDownloadStatus();

        // Repeats Init, resetting progress and file name each pass, until the download manager
        // reports Completed.
        do
        {
		    status.progress = 0;
		    status.fileName = string.Empty;

            yield return listener.StartCoroutine(UnitySingletonPersistent<AssetDownloadManager>.Instance.Init(listener, status));
        }while(!UnitySingletonPersistent<AssetDownloadManager>.Instance.Completed);
        
        // Common resources load only once downloads have completed.
        yield return listener.StartCoroutine(ResourceLoader.LoadCommonResource(listener, status));
    }

    private void CreateHumanLocalCharacter()
    {
        // The human model list is cleared, while MyCharacter and MyVechicle are reused if already
        // present; only missing ones are created.
        Singleton<ModelManager>.Instance.ClearListHumanModel();

        OfflineProxyConfig config = UnitySingletonPersistent<OfflineProxyConfig>.I;

        vt_Player player = config.Me.SelectedPlayer;
        vt_PlayerCostume costume = config.Me.SelectedPlayerCostume;
        List<vt_PlayerItem> playerItemList = config.Me.ListPlayerItem;

        if (Singleton<ModelManager>.Instance.MyCharacter == null)
        {
            Singleton<ModelManager>.Instance.MyCharacter = OfflineProxyBattleLoaderHelper.CreateHumanModel(player, costume, playerItemList);
        }
        if (Singleton<ModelManager>.Instance.MyVechicle == null)
        {
            Singleton<ModelManager>.Instance.MyVechicle = OfflineProxyBattleLoaderHelper.CreateVehicleModel(Singleton<ModelManager>.Instance.MyCharacter, player, costume, playerItemList);
        }

        // Link and the settings below run every time, whether the models were just created or
        // reused.
        Singleton<ModelManager>.Instance.MyVechicle.Link(Singleton<ModelManager>.Instance.MyCharacter);
        Singleton<ModelManager>.Instance.MyCharacter.IsFacingCameraEnable = false;
        Singleton<ModelManager>.Instance.MyCharacter.accountId = config.Me.Account.AccountId;
        // Both the account id and the player index are set to the account id.
        Singleton<ModelManager>.Instance.MyCharacter.playeridx = config.Me.Account.AccountId;
        Singleton<ModelManager>.Instance.MyCharacter.SetBattleAnimation();
    }

    /// <summary>
    /// Every ally copies the local player's body, costume and items; only its ids differ.
    /// </summary>
    private void CreateAllyCharacters()
    {
        OfflineProxyConfig config = UnitySingletonPersistent<OfflineProxyConfig>.I;

        vt_Player player = config.Me.SelectedPlayer;
        vt_PlayerCostume costume = config.Me.SelectedPlayerCostume;
        List<vt_PlayerItem> playerItemList = config.Me.ListPlayerItem;

        for (int i = 0; i < AllyCount; i++)
        {
            SkeletalModel model = OfflineProxyBattleLoaderHelper.CreateHumanModel(player, costume, playerItemList);
            VehicleModel vehicle = OfflineProxyBattleLoaderHelper.CreateVehicleModel(model, player, costume, playerItemList);

            model.IsFacingCameraEnable = false;

            vehicle.Link(model);

            // GetPlayerId(i) yields the same id AddAlliesConfig gave the i-th ally's battle
            // entries, which ties this model to them.
            model.accountId = OfflineProxyBattleLoaderHelper.GetPlayerId(i);
            model.playeridx = OfflineProxyBattleLoaderHelper.GetPlayerId(i);

            model.SetBattleAnimation();

            Singleton<ModelManager>.Instance.AddHumanModel(model);
            // Called once per ally, after that ally is added to the model list.
            ModelManagerUtil.ChangeModelAnimationData(GameStateManager.GameState.BATTLE);
        }
    }

    #region Config Override

    /// <summary>
    /// DontOverride returns before the BodyType mapping, which would throw for it.
    /// </summary>
    private static void OverrideMyCharacterConfig(CharacterOverrideType myCharacter)
    {
        if (myCharacter == CharacterOverrideType.DontOverride)
        {
            return;
        }

        OfflineProxyConfig config = UnitySingletonPersistent<OfflineProxyConfig>.I;

        BodyType bodyType = CharacterOverrideTypeToBodyType(myCharacter);
        OfflineProxyBattleLoaderHelper.OverrideCharacter(bodyType, config.Me);
    }

    private static void OverrideEnemyCharacterConfig(CharacterOverrideType enemyCharacter)
    {
        if (enemyCharacter == CharacterOverrideType.DontOverride)
        {
            return;
        }

        OfflineProxyConfig config = UnitySingletonPersistent<OfflineProxyConfig>.I;

        BodyType bodyType = CharacterOverrideTypeToBodyType(enemyCharacter);
        OfflineProxyBattleLoaderHelper.OverrideCharacter(bodyType, config.Enemy);
    }

    /// <summary>
    /// A new dictionary is built on each call; each weapon type maps to a fixed item id.
    /// </summary>
    private static Dictionary<WeaponOverrideType, int> GetWeaponTable()
    {
        Dictionary<WeaponOverrideType, int> typeWeaponPair = new Dictionary<WeaponOverrideType, int>()
        {
            { WeaponOverrideType.Item31_ShortBow, 21000 },
            { WeaponOverrideType.Item32_CompositeBow, 21019 },
            { WeaponOverrideType.Item33_LongBow, 21038 },
            { WeaponOverrideType.Item34_CrossBow, 21057 },
            { WeaponOverrideType.Item35_RepeatedCrossBow, 21076 },
            { WeaponOverrideType.Item36_HandCrossBow, 21095 },
        };
        return typeWeaponPair;
    }

    private static void OverrideMyWeaponConfig(WeaponOverrideType myWeapon)
    {
        if (myWeapon == WeaponOverrideType.DontOverride)
        {
            return;
        }

        var typeWeaponPair = GetWeaponTable();

        int itemId = 0;
        // Any value absent from the table, such as an int cast to this enum, throws
        // ArgumentException.
        if (!typeWeaponPair.TryGetValue(myWeapon, out itemId))
        {
            throw new ArgumentException("Invalid Weapon Type :{0}".With(myWeapon));
        }

        OfflineProxyBattleLoaderHelper.OverrideMyWeaponConfig(itemId);
    }

    private static void OverrideEnemyWeaponConfig(WeaponOverrideType enemyWeapon)
    {
        if (enemyWeapon == WeaponOverrideType.DontOverride)
        {
            return;
        }

        var typeWeaponPair = GetWeaponTable();

        int itemId = 0;
        if (!typeWeaponPair.TryGetValue(enemyWeapon, out itemId))
        {
            throw new ArgumentException("Invalid Weapon Type :{0}".With(enemyWeapon));
        }

        OfflineProxyBattleLoaderHelper.OverrideEnemyWeaponConfig(itemId);
    }

    private static void OverrideMyVehicleConfig(VehicleOverrideType vehicle)
    {
        if (vehicle == VehicleOverrideType.DontOverride)
        {
            return;
        }

        var config = UnitySingletonPersistent<OfflineProxyConfig>.I;
        OverrideVehicle(config.Me, vehicle);
    }

    private static void OverrideEnemyVehicleConfig(VehicleOverrideType vehicle)
    {
        if (vehicle == VehicleOverrideType.DontOverride)
        {
            return;
        }

        var config = UnitySingletonPersistent<OfflineProxyConfig>.I;
        OverrideVehicle(config.Enemy, vehicle);
    }

    /// <summary>
    /// Any vehicle type other than Horse leaves vehicleItemId at 0, and 0 is still passed to the
    /// helper.
    /// </summary>
    private static void OverrideVehicle(UserCache user, VehicleOverrideType vehicle)
    {
        int vehicleItemId = 0;
        switch (vehicle)
        {
            case VehicleOverrideType.Horse:
                vehicleItemId = 1005;
                break;
        }

        OfflineProxyBattleLoaderHelper.OverrideVehicle(user, vehicleItemId);
    }

    private static void OverrideMonsterConfig(MonsterOverrideType monster, int stageId, int randomPveWeakPointIndex)
    {
        // An explicit monster takes priority over the stage's monster.
        if (monster != MonsterOverrideType.DontOverride)
        {
            OfflineProxyBattleLoaderHelper.OverrideMonsterConfig((int)monster, randomPveWeakPointIndex);
            return;
        }

        // Takes the first stage whose Id equals stageId.
        var stageInfo = l_Stage.List.FirstOrDefault(x => x.Id == stageId);

        OfflineProxyBattleLoaderHelper.OverrideMonsterConfig(stageInfo.MonsterId, randomPveWeakPointIndex);
    }

    private static void OverrideBreakablePartsConfig()
    {
        OfflineProxyBattleLoaderHelper.OverrideBreakablePartsConfig();
    }

    private static void OverrideMyHealthConfig(HealthOverrideType health)
    {
        if (health == HealthOverrideType.DontOverride)
        {
            return;
        }

        OfflineProxyConfig config = UnitySingletonPersistent<OfflineProxyConfig>.I;

        OverrideHealthConfig(config.Room.MyPlayerId, (int)health);
    }

    private static void OverrideEnemyHealthConfig(HealthOverrideType health)
    {
        if (health == HealthOverrideType.DontOverride)
        {
            return;
        }

        OfflineProxyConfig config = UnitySingletonPersistent<OfflineProxyConfig>.I;

        OverrideHealthConfig(config.Room.Enemy.playerId, (int)health);
    }

    /// <summary>
    /// First throws InvalidOperationException when no status or ability entry has this playerId.
    /// </summary>
    private static void OverrideHealthConfig(long playerId, int health)
    {
        OfflineProxyConfig config = UnitySingletonPersistent<OfflineProxyConfig>.I;

        var status = config.Room.BattlePlayerStatusList.First(x => x.playerId == playerId);
        var ability = config.Room.BattlePlayerAbilityList.First(x => x.playerId == playerId);

        // The chained assignment gives the status health and the ability's CalcHealth the same
        // value.
        status.health = ability.CalcHealth = health;
    }

    private static void AddAlliesConfig(int allyCount)
    {
        OfflineProxyConfig config = UnitySingletonPersistent<OfflineProxyConfig>.I;

        // The template is the battle player whose playerId equals the account's LastPlayerId;
        // First throws if none matches.
        c_BattlePlayer BattlePlayerSource = config.Room.BattlePlayerList.First(x => x.playerId == config.Me.Account.LastPlayerId);
        
        for (int i = 0; i < allyCount; i++)
        {
            // With allyCount 2, allies get GetPlayerId(0) and GetPlayerId(1), named "Ally" plus
            // that id.
            int NewplayerId = OfflineProxyBattleLoaderHelper.GetPlayerId(i);

            // Each callback overwrites playerId, so every cloned record points to the new ally
            // rather than the template player.
            c_BattlePlayer BattlePlayer = ObjectCopier.Clone<c_BattlePlayer>(BattlePlayerSource, (x) => 
                {
                    x.playerId = NewplayerId;
                } );
            BattlePlayer.playerName = "Ally" + NewplayerId;

            c_BattlePlayerAbility BattlePlayerAbility = ObjectCopier.Clone<c_BattlePlayerAbility>(BattlePlayerSource.Ability, (x) => 
                {
                    x.playerId = NewplayerId;
                } );
            c_BattlePlayerStatus BattlePlayerStatus = ObjectCopier.Clone<c_BattlePlayerStatus>(BattlePlayerSource.Status, (x) => 
                {
                    x.playerId = NewplayerId;
                } );
            List<c_BattlePlayerSkill> BattlePlayerSkillList = ObjectCopier.CloneList<c_BattlePlayerSkill>(BattlePlayerSource.SkillList, (x) => 
                {
                    x.playerId = NewplayerId;
                } );
            List<c_BattlePlayerBuff> BattlePlayerBuffList = ObjectCopier.CloneList<c_BattlePlayerBuff>(BattlePlayerSource.BuffList, (x) => 
                {
                    x.playerId = NewplayerId;
                } );
            List<c_BattlePlayerItem> BattlePlayerItemList = ObjectCopier.CloneList<c_BattlePlayerItem>(BattlePlayerSource.ItemList, (x) => 
                {
                    x.playerId = NewplayerId;
                } );
            c_BattlePlayerWeapon BattlePlayerWeapon = ObjectCopier.Clone<c_BattlePlayerWeapon>(BattlePlayerSource.Weapon, (x) => 
                {
                    x.playerId = NewplayerId;
                } );
            c_BattlePlayerVehicle BattlePlayerVehicle = ObjectCopier.Clone<c_BattlePlayerVehicle>(BattlePlayerSource.Vehicle, (x) => 
                {
                    x.playerId = NewplayerId;
                } );

            // Single records are added with Add; skill, buff and item lists hold several rows per
            // player, so they are appended with AddRange.
            config.Room.BattlePlayerList.Add(BattlePlayer);
            config.Room.BattlePlayerAbilityList.Add(BattlePlayerAbility);
            config.Room.BattlePlayerStatusList.Add(BattlePlayerStatus);
            config.Room.BattlePlayerSkillList.AddRange(BattlePlayerSkillList);
            config.Room.BattlePlayerBuffList.AddRange(BattlePlayerBuffList);
            config.Room.BattlePlayerItemList.AddRange(BattlePlayerItemList);
            config.Room.BattlePlayerWeaponList.Add(BattlePlayerWeapon);
            config.Room.BattlePlayerVehicleList.Add(BattlePlayerVehicle);
        }
    }

    /// <summary>
    /// Slot numbers 1 and 2 are passed to the helper; the enemy version below uses the same
    /// numbering.
    /// </summary>
    private static void TryAddMyItemConfig(ConsumableItemSlotType myItemSlot1, ConsumableItemSlotType myItemSlot2, int itemCount)
    {
        OfflineProxyConfig config = UnitySingletonPersistent<OfflineProxyConfig>.I;

        //slot01

        if (myItemSlot1 != ConsumableItemSlotType.Empty)
        {
            OfflineProxyBattleLoaderHelper.AddConsumableItem(config.Me, config.Room, 1, (int)myItemSlot1, itemCount);
        }
        
        //slot02
        if (myItemSlot2 != ConsumableItemSlotType.Empty)
        {
            OfflineProxyBattleLoaderHelper.AddConsumableItem(config.Me, config.Room, 2, (int)myItemSlot2, itemCount);
        }
    }

    private static void TryAddEnemyItemConfig(ConsumableItemSlotType myItemSlot1, ConsumableItemSlotType myItemSlot2, int itemCount)
    {
        OfflineProxyConfig config = UnitySingletonPersistent<OfflineProxyConfig>.I;

        //slot01

        if (myItemSlot1 != ConsumableItemSlotType.Empty)
        {
            OfflineProxyBattleLoaderHelper.AddConsumableItem(config.Enemy, config.Room, 1, (int)myItemSlot1, itemCount);
        }

        //slot02
        if (myItemSlot2 != ConsumableItemSlotType.Empty)
        {
            OfflineProxyBattleLoaderHelper.AddConsumableItem(config.Enemy, config.Room, 2, (int)myItemSlot2, itemCount);
        }
    }

    #endregion

    private void FillStatusCache()
    {
        OfflineProxyConfig config = UnitySingletonPersistent<OfflineProxyConfig>.I;

        // Mode and stage id are taken from config.Room, not from StageId.
        Cache.Status.CurrentBattleMode = config.Room.BattleMode;
        Cache.Status.modeId = config.Room.stageId;
    }

    private void FillMyCache()
    {
        OfflineProxyConfig config = UnitySingletonPersistent<OfflineProxyConfig>.I;

        // The clone is given a null callback, so no fields are adjusted.
        UserCache clonedMyUserCache = ObjectCopier.Clone<UserCache>(config.Me, null);

        // The local entry is replaced, while FillEnemyCache appends to ListUserCache.
        Cache.ReplaceMe(clonedMyUserCache);
    }

    private void FillEnemyCache()
    {
        OfflineProxyConfig config = UnitySingletonPersistent<OfflineProxyConfig>.I;

        UserCache clonedEnemyUserCache = ObjectCopier.Clone<UserCache>(config.Enemy, null);

        Cache.ListUserCache.Add(clonedEnemyUserCache);
    }
}
