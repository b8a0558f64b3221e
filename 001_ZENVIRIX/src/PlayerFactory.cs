/*
 * Builds the in-battle player objects from the room's battle player list and the models that
 * ModelManager already holds. CreatePlayers sorts each entry into the local player, monsters,
 * enemies or allies. Monsters come from CreateMonster; every human goes through CreateHuman.
 * CreateHuman takes a pooled character object, attaches a skeletal model, wraps it in the player
 * class for its role, and links the two together. CreateSummonHumanEnemy follows the same human
 * path for one extra player. CreateLocal builds only the weapon-specific HUD object for the local
 * player.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class PlayerFactory
{
    /// <summary>
    /// Chooses which player subclass CreateHuman wraps the character in.
    /// </summary>
    private enum HumanType
    {
        Local,
        Enemy,
        Ally,
        SummonHumanEnemy
    }

    /// <summary>
    /// Clones a human player as a summoned enemy and adds it to the caller's dictionary.
    /// Dictionary.Add throws if a summon with the same player id is already present, so each id can
    /// be summoned once until it is removed.
    /// </summary>
    public static void CreateSummonHumanEnemy(long summonPlayerId, ref Dictionary<long, TheSummon> summons)
    {
        SkeletalModel humanModel = Singleton<ModelManager>.Instance.GetHumanModel(summonPlayerId);
        if (humanModel == null)
        {
            throw new Exception(YYY.With("Failed to GetHumanModel(playerId:{0})", summonPlayerId));
        }

        SkeletalModel skeletalModel = null;
        VehicleModel vehicleModel = null;

        // Builds a fresh model from the source player's account id, player index and costume, so
        // the summon does not share the source player's model.
        ModelManagerUtil.CreateSummonHumanEnemyModel(humanModel.accountId, humanModel.playeridx, humanModel.Costume, out skeletalModel, out vehicleModel);

        c_BattlePlayer battlePlayer = Cache.Room.BattlePlayerList.FirstOrDefault((c_BattlePlayer x) => x.playerId == summonPlayerId);
        if (battlePlayer == null)
        {
            throw new Hwal2ClientException(string.Format("Failed to find a battleplayer with id:{0}", summonPlayerId));
        }

        // The cast to TheSummon relies on CreateHuman returning a TheSummonHumanEnemy for this
        // type.
        TheSummon value2 = (TheSummon)CreateHuman(battlePlayer, HumanType.SummonHumanEnemy, skeletalModel);

        summons.Add(value2.PLAYERID, value2);
    }

    /// <summary>
    /// Walks the room's battle player list once and routes each entry by three checks in order:
    /// monster flag, then local id, then battle mode. If the local id is never matched, repPlayer
    /// and myPlayer stay null. A player id seen twice makes Add throw partway through.
    /// </summary>
    public static void CreatePlayers(out TheHumanHud repPlayer, out CommonGenius.Collections.OrderedDictionary<long, TheHumanAlly> allies, out Dictionary<long, TheBasePlayer> enemies, out TheHumanLocal myPlayer)
    {
        repPlayer = null;
        myPlayer = null;
        allies = new CommonGenius.Collections.OrderedDictionary<long, TheHumanAlly>();
        enemies = new Dictionary<long, TheBasePlayer>();
        foreach (c_BattlePlayer battlePlayer in Cache.Room.BattlePlayerList)
        {
            if (battlePlayer.isMonster)
            {
                TheBasePlayer value3 = CreateMonster(battlePlayer);
                enemies.Add(value3.PLAYERID, value3);
            }
            else if (battlePlayer.playerId == Cache.Room.MyPlayerId)
            {
                // The local player gets two objects: a HUD object chosen by weapon type, and a
                // TheHumanLocal built on ModelManager's own character rather than a looked-up
                // model.
                TheHumanHud theHumanHud = CreateLocal(battlePlayer);
                repPlayer = theHumanHud;

                if (Singleton<ModelManager>.Instance.MyCharacter == null)
                {
                    throw new Exception("MyCharacter is NULL.");
                }

                myPlayer = (TheHumanLocal)CreateHuman(battlePlayer, HumanType.Local, Singleton<ModelManager>.Instance.MyCharacter);
            }
            else
            {
                SkeletalModel humanModel = Singleton<ModelManager>.Instance.GetHumanModel(battlePlayer.playerId);
                if (humanModel == null)
                {
                    throw new Exception(YYY.With("Failed to GetHumanModel(playerId:{0})", battlePlayer.playerId));
                }

                // Other humans count as enemies only in PvP and Survival. In every other mode they
                // are allies. For example, in PvP a second human becomes a TheHumanEnemy and goes
                // into the enemy dictionary.
                if (Cache.Status.CurrentBattleMode == BattleMode.PvP || Cache.Status.CurrentBattleMode == BattleMode.Survival)
                {
                    TheBasePlayer value = CreateHuman(battlePlayer, HumanType.Enemy, humanModel);
                    PlayerAnimationFacial playerAnimationFacial = humanModel.SkeletalGameObject.GetComponent<PlayerAnimationFacial>();
                    if (playerAnimationFacial != null)
                    {
                        // Switches the enemy's face to the "Battle" animation when the model has a
                        // facial animator.
                        playerAnimationFacial.PlayAnimationByName("Battle");
                    }

                    enemies.Add(value.PLAYERID, value);
                }
                else
                {
                    TheHumanAlly theHumanAlly = (TheHumanAlly)CreateHuman(battlePlayer, HumanType.Ally, humanModel);

                    allies.Add(theHumanAlly.PLAYERID, theHumanAlly);
                }
            }
        }
    }

    /// <summary>
    /// Loads the monster's asset from its chapter bundle. The size type then decides the wrapper
    /// class: Btype, Ctype and Dtype each map to their own class, and no other value produces one
    /// here.
    /// </summary>
    private static TheBasePlayer CreateMonster(c_BattlePlayer battlePlayer)
    {
        GameObject gameObject = GameObjectAllocator.Allocate(battlePlayer.Monster.AssetName, SystemResourcePath.GetChapterAssetBundle(battlePlayer.Monster.AssetGroup));
        TheMonster theMonster = null;
        if (gameObject != null)
        {
            theMonster = gameObject.GetComponentInChildren<TheMonster>();
            theMonster.Initialize(battlePlayer.Monster.AssetGroup);
        }

        TheBasePlayer theBasePlayer = null;
        CharacterSizeType sizeType = (CharacterSizeType)battlePlayer.Monster.SizeType;
        switch (sizeType)
        {
            case CharacterSizeType.Atype:
                break;
            case CharacterSizeType.Btype:
                theBasePlayer = new TheMonsterB(theMonster, battlePlayer);
                break;
            case CharacterSizeType.Ctype:
                theBasePlayer = new TheMonsterC(theMonster, battlePlayer);
                break;
            case CharacterSizeType.Dtype:
                theBasePlayer = new TheMonsterD(theMonster, battlePlayer);
                break;
        }

        // Links the scene component back to its player wrapper so the component can reach the
        // logic object.
        theMonster.Player = theBasePlayer;

        return theBasePlayer;
    }

    /// <summary>
    /// Takes a pooled character object from the battle scene bundle and attaches the given model's
    /// body and vehicle transforms to it. It then resets the body transform and wraps the character
    /// in the subclass for the given role.
    /// </summary>
    private static TheBasePlayer CreateHuman(c_BattlePlayer battlePlayer, HumanType type, SkeletalModel enemyModel)
    {
        TheCharacter theCharacter = null;
        GameObject gameObject = GameObjectAllocator.AllocatePool("TheCharacter", "scenebattle.assetbundle");
        theCharacter = gameObject.GetComponentInChildren<TheCharacter>();

        theCharacter.SetModel(enemyModel.SkeletalGameObject.transform, enemyModel.vehicleModel.SkeletalGameObject.transform, enemyModel);
        GameObjectAllocator.InitializeTransform(enemyModel.SkeletalGameObject.transform);

        theCharacter.Initialize(0);

        TheBasePlayer thePlayer = null;
        if (type == HumanType.Ally)
        {
            thePlayer = new TheHumanAlly(theCharacter, battlePlayer);
        }
        else if (type == HumanType.Enemy)
        {
            thePlayer = new TheHumanEnemy(theCharacter, battlePlayer);
        }
        else if (type == HumanType.Local)
        {
            thePlayer = new TheHumanLocal(theCharacter, battlePlayer);
        }
        else if (type == HumanType.SummonHumanEnemy)
        {
            thePlayer = new TheSummonHumanEnemy(theCharacter, battlePlayer);
        }

        // The player is initialized before the character gets its back-link, so Initialize runs
        // without theCharacter.Player set.
        thePlayer.Initialize();
        theCharacter.Player = thePlayer;

        return thePlayer;
    }

    /// <summary>
    /// Tells AutoAttack the local weapon category, then picks the HUD class. Crossbow types get
    /// TheLocalCrossbow, and bow types and every other category get TheLocalBow.
    /// </summary>
    public static TheHumanHud CreateLocal(c_BattlePlayer battlePlayer)
    {
        ItemSubCategory weaponCategory = battlePlayer.Weapon.weaponCategory;
        Singleton<AutoAttack>.Instance.SetMyWeaponCategory(weaponCategory);
        TheHumanHud result;
        if (weaponCategory.IsBowType())
        {
            result = new TheLocalBow(battlePlayer);
        }
        else if (weaponCategory.IsCrossbowType())
        {
            result = new TheLocalCrossbow(battlePlayer);
        }
        else
        {
            result = new TheLocalBow(battlePlayer);
        }

        return result;
    }
}
