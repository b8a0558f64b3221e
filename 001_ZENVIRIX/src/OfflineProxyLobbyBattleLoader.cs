/*
 * Battle loader for lobby-started offline battles, implementing the IOfflineProxyBattleLoader
 * hooks on top of OfflineProxyConfig. On scene load it applies the current mode and the player's
 * own weapon, and gives the monster a large fixed health. When the match completes, a PvP battle
 * copies the other user's weapon to the enemy, and a PvE battle installs the stage's monster with
 * weak point 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class OfflineProxyLobbyBattleLoader
  : UnitySingletonPersistent<OfflineProxyLobbyBattleLoader>
  , IOfflineProxyBattleLoader
{
    #region IOfflineProxyBattleLoader

    void IOfflineProxyBattleLoader.OnSceneLoaded()
    {
      OfflineProxyBattleLoaderHelper.SetModeConfig(Cache.Status.modeId);
      OfflineProxyBattleLoaderHelper.OverrideMyWeaponConfig(Cache.Me.WeaponLookup.Id);

      // モンスターの体力は、無敵にするため非常に高い値に上書きする
      var config = UnitySingletonPersistent<OfflineProxyConfig>.I;

      // Both lookups use First and throw if Room.Enemy has no status or ability row; the current
      // health and CalcHealth both get 10000.
      var monster = config.Room.BattlePlayerStatusList
        .First(x => x.playerId == config.Room.Enemy.playerId);

      var monsterAbility = config.Room.BattlePlayerAbilityList
        .First(x => x.playerId == config.Room.Enemy.playerId);

      monster.health = monsterAbility.CalcHealth = 10000;
    }

    IEnumerator IOfflineProxyBattleLoader.OnMatchCompleted()
    {
      var config = UnitySingletonPersistent<OfflineProxyConfig>.I;

      // 擬似的な対戦相手を設定する前に行わなければならないこと
      var enemy = Cache
                  .ListUserCache
                  .FirstOrDefault(x => x.Account.AccountId != Cache.Me.Account.AccountId);

      // The opponent is the first cached user whose AccountId differs from the player's own.
      if (Cache.Status.CurrentBattleMode == BattleMode.PvP)
      {
        // ＰＶＰの場合
        OfflineProxyBattleLoaderHelper.OverrideEnemyWeaponConfig(enemy.WeaponLookup.Id);
      }
      else
      {
        // Ｐｖｅの場合
        OfflineProxyBattleLoaderHelper.OverrideMonsterConfig(GetMonsterIdFromModeId(Cache.Status.modeId), 0);
      }

      yield break;
    }

    #endregion

    #region UnityMethod

    protected override void Awake()
    {
      base.Awake();

      if (this.isAwakeDestroy)
      {
        return;
      }
    }

    #endregion

    #region method

    private static int GetMonsterIdFromModeId(int modeId)
    {
      // Uses the same l_Stage lookup as ModeIdToBattleMode but returns the stage's MonsterId.
      var stage = l_Stage.List
                         .FirstOrDefault(x => x.Id == modeId);

      return stage.MonsterId;
    }

    #endregion
}
