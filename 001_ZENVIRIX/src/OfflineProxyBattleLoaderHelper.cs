/*
 * Rewrites the persistent OfflineProxyConfig singleton's room and user caches so that an offline
 * battle can run against a simulated opponent. Stage ID 0 maps to PvP, and any other ID maps to
 * the battle mode of that stage's monster type. The enemy's monster, skill slots and breakable
 * parts, and each user's weapon, vehicle and consumable items, are replaced with entries built
 * from the master lists l_Stage, l_Skill, l_Weapon, l_Vehicle and l_Item. Every inserted item
 * takes its UIID from one static counter, so IDs stay distinct across all callers. Two more
 * helpers turn a player, costume and item list into human and vehicle models through ModelManager.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public static class OfflineProxyBattleLoaderHelper
{

  #region field

  /// <summary>
  /// Seed for generated item UIIDs, shared by every caller and never reset in this class;
  /// GenerateItemUiid pre-increments it, so the first ID handed out is 10000, then 10001, and so
  /// on.
  /// </summary>
  private static long lastItemUiid = 9999;

  #endregion

  #region method

  /// <summary>
  /// Stage ID 0 is treated as PvP without a lookup; any other ID is found in l_Stage, and its
  /// StageMonsterType is converted by ModeMonsterTypeHelper.
  /// </summary>
  public static BattleMode ModeIdToBattleMode(int stageId)
  {
    if (stageId == 0)
    {
      return BattleMode.PvP;
    }

    var current = l_Stage.List.FirstOrDefault(x => x.Id == stageId);
    var result = ModeMonsterTypeHelper.ToBattleMode((ModeMonsterType)current.StageMonsterType);

    return result;
  }

  /// <summary>
  /// Ally player IDs are offset by 1000, so allyIndex 2 gives 1002.
  /// </summary>
  public static int GetPlayerId(int allyIndex)
  {
    return 1000 + allyIndex;
  }

  /// <summary>
  /// 指定されたモンスターIDを強制指定する
  /// </summary>
  public static void OverrideMonsterConfig(int monsterId, int randomWeakPointIndex)
  {
    // Every skill and buff row for the enemy's playerId is dropped first, so repeated calls don't
    // accumulate rows; only skill rows are rebuilt afterwards.
    var config = UnitySingletonPersistent<OfflineProxyConfig>.I;

    var monsterPlayer = config.Room.Enemy;

    monsterPlayer.monsterId = monsterId;

    var playerId = monsterPlayer.playerId;
    config.Room.BattlePlayerBuffList.RemoveAll(x => x.playerId == playerId);
    config.Room.BattlePlayerSkillList.RemoveAll(x => x.playerId == playerId);

    var monsterMaster = monsterPlayer.Monster;

    // A skill ID of 0 means an empty slot, so a monster with only Skill1 and Skill3 set gets rows
    // with slotId 1 and 3 and nothing for 2 or 4.
    if (monsterMaster.Skill1 != 0)
    {
      config.Room.BattlePlayerSkillList.Add(CreatePlayerSkill(playerId, 1, monsterMaster.Skill1));
    }

    if (monsterMaster.Skill2 != 0)
    {
      config.Room.BattlePlayerSkillList.Add(CreatePlayerSkill(playerId, 2, monsterMaster.Skill2));
    }

    if (monsterMaster.Skill3 != 0)
    {
      config.Room.BattlePlayerSkillList.Add(CreatePlayerSkill(playerId, 3, monsterMaster.Skill3));
    }

    if (monsterMaster.Skill4 != 0)
    {
      config.Room.BattlePlayerSkillList.Add(CreatePlayerSkill(playerId, 4, monsterMaster.Skill4));
    }

    config.Room.RandomPveWeakPoint = randomWeakPointIndex;
  }

  public static void OverrideBreakablePartsConfig()
  {
    // Leaves exactly five DestroyParts entries for the enemy, with part indexes 1 to 5 paired with
    // DestroyParts1 to DestroyParts5; old entries for that player are removed first, so calling it
    // again still leaves five.
    var config = UnitySingletonPersistent<OfflineProxyConfig>.I;
    var monsterPlayer = config.Room.Enemy;

    // Holds the enemy's playerId, which keys the removal and the new part rows.
    var monsterId = monsterPlayer.playerId;
    config.Room.BattleBreakablePartsList.RemoveAll(x => x.playerId == monsterId);

    config.Room.BattleBreakablePartsList.Add(CreateBreakablePart(monsterId, HitType.DestroyParts, HitPoint.DestroyParts1, 1));
    config.Room.BattleBreakablePartsList.Add(CreateBreakablePart(monsterId, HitType.DestroyParts, HitPoint.DestroyParts2, 2));
    config.Room.BattleBreakablePartsList.Add(CreateBreakablePart(monsterId, HitType.DestroyParts, HitPoint.DestroyParts3, 3));
    config.Room.BattleBreakablePartsList.Add(CreateBreakablePart(monsterId, HitType.DestroyParts, HitPoint.DestroyParts4, 4));
    config.Room.BattleBreakablePartsList.Add(CreateBreakablePart(monsterId, HitType.DestroyParts, HitPoint.DestroyParts5, 5));
  }

  private static c_BattlePlayerParts CreateBreakablePart(long playerId, HitType hitType, HitPoint hitPoint, int partsIndex)
  {
    var result = new c_BattlePlayerParts();

    result.playerId = playerId;
    result.hitType = hitType;
    result.hitPoint = hitPoint;
    result.partsIndex = partsIndex;

    // Each part starts with no extra damage, at 100 of 100 HP, and with status None for both the
    // initial and the current value.
    result.addDamagePercent = 0;

    result.iniPartsHP = 100;
    result.curPartsHP = 100;

    result.iniPartsStatus = BreakablePartsStatus.None;
    result.curPartsStatus = BreakablePartsStatus.None;

    return result;
  }

  private static c_BattlePlayerSkill CreatePlayerSkill(long playerId, int slotId, int skillId)
  {
    // First throws when skillId is absent from l_Skill; the buff, function and action value are
    // copied from that master row.
    var skill = l_Skill.List.First(x => x.Id == skillId);

    var result = new c_BattlePlayerSkill
                 {
                   playerId = playerId,
                   skillId = skillId,
                   slotId = slotId,
                   buffId = skill.BuffId,
                   function = skill.SkillFunction,
                   value = skill.ActionValue
                 };

    return result;
  }

  public static void SetModeConfig(int mode)
  {
    var config = UnitySingletonPersistent<OfflineProxyConfig>.I;

    // The enemy row is found through the config's Enemy account, not through Room.Enemy; First
    // throws if no battle player has that ID.
    var enemy = config.Room.BattlePlayerList.First(x => x.playerId == config.Enemy.Account.LastPlayerId);

    config.Room.stageId = mode;

    // Uses the same rule as ModeIdToBattleMode, where 0 means PvP; stageId is written before
    // Room.Stage is read for the monster ID.
    bool pvp = mode == 0;
    if (pvp)
    {
      // ＰＶＰモード
      enemy.isMonster = false;
    }
    else
    {
      // Ｐｖｅモード
      enemy.isMonster = true;

      enemy.monsterId = config.Room.Stage.MonsterId;
    }
  }

  public static void OverrideMyWeaponConfig(int myWeaponId)
  {
    var config = UnitySingletonPersistent<OfflineProxyConfig>.I;
    OverrideWeaponImpl(config.Me, config.Room.Me, myWeaponId);
  }

  public static void OverrideEnemyWeaponConfig(int enemyWeaponId)
  {
    var config = UnitySingletonPersistent<OfflineProxyConfig>.I;
    OverrideWeaponImpl(config.Enemy, config.Room.Enemy, enemyWeaponId);
  }

  public static void OverrideWeaponImpl(
    UserCache user,
    c_BattlePlayer player,
    int weaponId)
  {
    // An unknown weapon ID returns without changing anything.
    var weapon = l_Weapon.List.FirstOrDefault(x => x.Id == weaponId);
    if (weapon == null)
    {
      return;
    }

    // 武器情報をキャッシュに追加する
    var playerWeapon = vt_PlayerItem.CreateItem(user.Account.LastPlayerId, weaponId, 1, false);
    // The new item gets a fresh UIID before it is equipped, so the costume's Weapon field and both
    // item lists refer to the same ID.
    playerWeapon.ItemUiid = GenerateItemUiid();

    // 現在の武器を変更する
    user.SelectedPlayerCostume.Weapon = playerWeapon.ItemUiid;

    user.ListPlayerItem.Add(playerWeapon);
    user.ListPlayerEquipItem.Add(playerWeapon);

    // 武器のカテゴリに合わせた設定を行う
    player.Weapon.weaponCategory = weapon.SubCategory;

    // Only the two crossbow subcategories get special setup, with a magazine of 4 and arrow counts
    // of 4; these arrow counts are written to the global Cache.Room, not to a room passed in.
    // Other categories keep their current magazine values.
    switch (player.Weapon.weaponCategory)
    {
      case ItemSubCategory.HandCrossbow:
      case ItemSubCategory.RepeatCrossbow:
        player.Weapon.MaxMag = 4;
        Cache.Room.arrowCount = 4;
        Cache.Room.arrowMaxMagazine = 4;
        break;
    }
  }

  public static SkeletalModel CreateHumanModel(vt_Player player, vt_PlayerCostume costume, List<vt_PlayerItem> items)
  {
    // The look is resolved from the costume, items and player, then paired with the player's body
    // type for ModelManager.
    var playerLook = vt_PlayerCostume.GetPlayerLook(costume, items, player);
    var netLookInfo = new NetLookInfo(player.BodyType, playerLook);

    var result = Singleton<ModelManager>.I.CreateHumanModel(netLookInfo);

    return result;
  }

  public static void OverrideVehicle(UserCache user, int vehicleId)
  {
    // Same steps as OverrideWeaponImpl: an unknown ID is ignored, otherwise a new item is equipped
    // as the costume's vehicle. No room-side rows are touched.
    var vehicle = l_Vehicle.List.FirstOrDefault(x => x.Id == vehicleId);
    if (vehicle == null)
    {
      return;
    }

    // 乗り物情報をキャッシュに追加する
    var playerVehicle = vt_PlayerItem.CreateItem(user.Account.LastPlayerId, vehicleId, 1, false);
    playerVehicle.ItemUiid = GenerateItemUiid();

    // 現在の乗り物を変更する
    user.SelectedPlayerCostume.Vehicle = playerVehicle.ItemUiid;
    user.ListPlayerItem.Add(playerVehicle);
    user.ListPlayerEquipItem.Add(playerVehicle);
  }

  private static long GenerateItemUiid()
  {
    var currentUiid = ++lastItemUiid;

    return currentUiid;
  }

  public static VehicleModel CreateVehicleModel(SkeletalModel humanModel, vt_Player player, vt_PlayerCostume costume, List<vt_PlayerItem> items)
  {
    var playerLook = vt_PlayerCostume.GetPlayerLook(costume, items, player);

    // The vehicle model is attached to the given human model and built from the VehicleLook part
    // of the same look computation.
    var result = Singleton<ModelManager>.I.CreateVechicleModel(humanModel, playerLook.VehicleLook);

    return result;
  }

  public static void OverrideCharacter(BodyType bodyType, UserCache userCache)
  {
    // Uses the first player in the list and makes it the account's LastPlayerId. The item-creating
    // helpers read Account.LastPlayerId, so they file items under this player only if they run
    // after this call.
    var player = userCache.ListPlayer[0];
    player.BodyType = bodyType;

    if (player == null)
    {
      throw new Hwal2ClientException(
        "vt_Player Not Found. BodyType:{0}".With(bodyType));
    }

    userCache.Account.LastPlayerId = player.PlayerId;
  }

  /// <summary>
  /// The cache item is created with a count of 1, while the room item row carries itemCount. Only
  /// slots 1 and 2 are accepted; any other slotId throws, but only after the item has already been
  /// appended to ListPlayerItem.
  /// </summary>
  public static void AddConsumableItem(UserCache user, RoomCache roomCache, int slotId, int itemId, int itemCount)
  {
    // アイテムを追加
    var playerItem = vt_PlayerItem.CreateItem(user.Account.LastPlayerId, itemId, 1, false);
    playerItem.ItemUiid = GenerateItemUiid();
    user.ListPlayerItem.Add(playerItem);

    // スロットに設定
    if (slotId == 1)
    {
      user.SelectedPlayerCostume.ActionItem1 = playerItem.ItemUiid;
    }
    else if (slotId == 2)
    {
      user.SelectedPlayerCostume.ActionItem2 = playerItem.ItemUiid;
    }
    else
    {
      throw new Hwal2ClientException(
        "Invalid Item Slot Id:{0}".With(slotId));
    }

    // First throws if itemId is not in l_Item; SkillId1 is copied onto the room item row.
    var item = l_Item.List.First(x => x.Id == itemId);
    var skillId = item.SkillId1;

    roomCache.BattlePlayerItemList.Add(
      new c_BattlePlayerItem()
      {
        playerId = user.Account.LastPlayerId,
        slotId = slotId,
        itemUiid = 0,
        itemId = itemId,
        count = itemCount,
        skillId = skillId,
      }
    );

    // The matching skill row is built by the c_BattlePlayerSkill constructor from the player ID
    // and the item master row.
    roomCache.BattlePlayerSkillList.Add(
      new c_BattlePlayerSkill(
        user.Account.LastPlayerId,
        item)
    );
  }

  #endregion

}
