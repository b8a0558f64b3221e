/*
 * Holds the battle's players for the rest of the game to use: the local HUD object, the local
 * player, allies in insertion order, enemies and summoned clones, each keyed by player id.
 * CreatePlayers fills the containers from PlayerFactory. OnBattleEntry and Update then fan out to
 * every player, and lookups resolve ids to players. Enemies and summons are also kept as list
 * snapshots, and Update and the list getters read those snapshots. Destroy removes summon objects,
 * clears the rest and releases the singleton.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PlayerManager : Singleton<PlayerManager>
{
    public delegate void ChangeGameStateDelegate(GameStateManager.GameState state);

    private TheHumanHud humanHud;
    private TheHumanLocal myPlayer;
    /// <summary>
    /// Backing delegate for EvtChangeGameState. OnChangeGameState invokes it.
    /// </summary>
    private ChangeGameStateDelegate evtChangeGameState;

    private CommonGenius.Collections.OrderedDictionary<long, TheHumanAlly> mAllyContainer = new CommonGenius.Collections.OrderedDictionary<long, TheHumanAlly>();
    private Dictionary<long, TheBasePlayer> mEnemyContainer = new Dictionary<long, TheBasePlayer>();

    private Dictionary<long, TheSummon> mSummonContainer = new Dictionary<long, TheSummon>();

    /// <summary>
    /// Snapshot of mEnemyContainer's values taken in CreatePlayers. Enemies are updated through
    /// this list, not through the dictionary.
    /// </summary>
    private List<TheBasePlayer> m_enemyList = new List<TheBasePlayer>();
    /// <summary>
    /// Snapshot of mSummonContainer's values, rebuilt on each CreateSummonClone and cleared with
    /// the summons.
    /// </summary>
    private List<TheSummon> m_summonList = new List<TheSummon>();

    public event ChangeGameStateDelegate EvtChangeGameState
    {
        add
        {
            // A handler that is already subscribed is not added again, so repeated subscription
            // still calls it once per state change.
            if (evtChangeGameState == null || !evtChangeGameState.GetInvocationList().Contains(value))
            {
                evtChangeGameState += value;
            }
        }
        remove
        {
            evtChangeGameState -= value;
        }
    }

    /// <summary>
    /// Requires CreatePlayers to have set myPlayer first. Entry is then signalled to the local
    /// player, allies, enemies and summons, in that order.
    /// </summary>
    public void OnBattleEntry()
    {
        myPlayer.OnBattleEntry();

        foreach (TheHumanAlly value in mAllyContainer.Values)
        {
            value.OnBattleEntry();
        }

        foreach (TheBasePlayer value2 in mEnemyContainer.Values)
        {
            value2.OnBattleEntry();
        }

        foreach (TheSummon value3 in mSummonContainer.Values)
        {
            value3.OnBattleEntry();
        }
    }

    public void OnChangeGameState(GameStateManager.GameState state)
    {
        if (evtChangeGameState != null)
        {
            evtChangeGameState(state);
        }
    }

    /// <summary>
    /// True only when the HUD player's HP is at or below zero and no ally has HP above zero. For
    /// example, HUD at 0 with allies at 0 and 15 gives false. It reads humanHud, so a HUD object
    /// must exist.
    /// </summary>
    public bool IsMultiPlayerAllDead
    {
        get
        {
            if (humanHud.NowHP <= 0)
            {
                IEnumerable<TheHumanAlly> source = from ally in mAllyContainer.Where((KeyValuePair<long, TheHumanAlly> ally) => ally.Value.NowHP > 0)
                                                   select ally.Value;
                if (source.Count() > 0)
                {
                    return false;
                }

                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Searches the HUD player, then allies, then enemies. Summons are not searched, and an id
    /// found nowhere throws Hwal2ClientException.
    /// </summary>
    public TheBasePlayer GetPlayerSurely(long playerId)
    {
        if (humanHud.PLAYERID == playerId)
        {
            return humanHud;
        }

        TheHumanAlly value;
        if (mAllyContainer.TryGetValue(playerId, out value))
        {
            return value;
        }

        TheBasePlayer value2;
        if (mEnemyContainer.TryGetValue(playerId, out value2))
        {
            return value2;
        }

        throw new Hwal2ClientException(YYY.With("No Player Found ({0})", playerId));
    }

    public TheHumanAlly GetAllySurely(long playerId)
    {
        TheHumanAlly value;
        if (mAllyContainer.TryGetValue(playerId, out value))
        {
            return value;
        }

        throw new Hwal2ClientException(YYY.With("No Ally Found ({0})", playerId));
    }

    /// <summary>
    /// The index follows the order allies were added, which is their order in the room's battle
    /// player list.
    /// </summary>
    public int GetAllyIndex(long playerId)
    {
        return mAllyContainer.IndexOfKey(playerId);
    }

    /// <summary>
    /// Returns a new list each call, so callers can change it without touching the container.
    /// </summary>
    public List<TheHumanAlly> GetAllyList()
    {
        return mAllyContainer.Values.ToList();
    }

    public TheHumanHud RepPlayer
    {
        get
        {
            return humanHud;
        }
    }

    public TheHumanLocal MyPlayerCharacter
    {
        get
        {
            return myPlayer;
        }
    }

    public TheBasePlayer AnyEnemy
    {
        get
        {
            if (mEnemyContainer.Count == 0)
            {
                return null;
            }

            // Takes the first enemy in the dictionary's enumeration order, and null when there are
            // none.
            return mEnemyContainer.Values.FirstOrDefault();
        }
    }

    public TheBasePlayer GetEnemySurely(long playerId)
    {
        TheBasePlayer value;
        if (mEnemyContainer.TryGetValue(playerId, out value))
        {
            return value;
        }

        throw new Hwal2ClientException(YYY.With("No Enemy Found ({0})", playerId));
    }

    public TheSummon GetSummonEnemySurely(long playerId)
    {
        TheSummon value;
        if (mSummonContainer.TryGetValue(playerId, out value))
        {
            return value;
        }

        throw new Hwal2ClientException(YYY.With("No summonEnemy Found ({0})", playerId));
    }

    public List<TheBasePlayer> GetEnemyList()
    {
        // Returns the internal list itself, so changes a caller makes also change what Update
        // visits.
        return m_enemyList;
    }

    public List<TheSummon> GetSumonList()
    {
        return m_summonList;
    }

    public bool IsAlly(int playerId)
    {
        // The int id widens to long for the lookup.
        return mAllyContainer.ContainsKey(playerId);
    }

    public bool IsEnemy(int playerId)
    {
        return mEnemyContainer.ContainsKey(playerId);
    }

    public bool IsSummonCloneExist(long playerId)
    {
        return mSummonContainer.ContainsKey(playerId);
    }

    /// <summary>
    /// Summon game objects are destroyed before Reset clears the other containers. The singleton
    /// instance is released last.
    /// </summary>
    public void Destroy()
    {
        DestroyAllSummonClone();
        Reset();

        Singleton<PlayerManager>.ReleaseInstance();
    }
    
    /// <summary>
    /// Replaces the HUD object with a fresh one for the room's own player. The old one is reset
    /// first. Tutorial setup then runs as a coroutine on GameManager, and the battle controller is
    /// also put into tutorial mode.
    /// </summary>
    public void TutorialSetting()
    {
        if (humanHud != null)
        {
            humanHud.OnReset();
        }
        humanHud = null;

        humanHud = PlayerFactory.CreateLocal(Cache.Room.Me);
        
        UnitySingletonPersistent<GameManager>.Instance.StartCoroutine(RepPlayer.TutorialSetting());
        MainStorage.ClientBattleController.TutorialSetting();
    }

    public void DestroyTimeOutForTutorial()
    {
        MainStorage.ClientBattleController.TutorialDestroyBattleTimer();
    }
    public void TutorialReset()
    {
        if (MainStorage.ClientBattleController != null)
            MainStorage.ClientBattleController.TutorialReset();
    }

    /// <summary>
    /// Like HumanHudDestroy, but calls OnReset on the old HUD object instead of OnDestroyHud.
    /// </summary>
    public void HumanHudReset()
    {
        if (humanHud != null)
        {
            humanHud.OnReset();
        }

        humanHud = null;
    }

    public void HumanHudDestroy()
    {
        if (humanHud != null)
        {
            humanHud.OnDestroyHud();
        }
        humanHud = null;
    }
    
    /// <summary>
    /// Casts RepPlayer to the crossbow HUD, which throws InvalidCastException when the local weapon
    /// is a bow.
    /// </summary>
    public void TutorialCrossbowZoomIn()
    {
        ((TheLocalCrossbow)RepPlayer).TutorialFsmStateSetting(TheLocalCrossbow.SkillState.ZOOMIN);
    }

    public void TutorialBowStateReset()
    {
        ((TheLocalBow)RepPlayer).TutorialFsmStateSetting(TheLocalBow.SkillState.IDLE);
    }
    public void TutorialCrossBowStateReset()
    {
        ((TheLocalCrossbow)RepPlayer).TutorialFsmStateSetting(TheLocalCrossbow.SkillState.WAIT_BATTLE_START);
    }
    
    /// <summary>
    /// Updates the HUD, allies by insertion index, then the enemy and summon snapshots. Players
    /// added to a dictionary without a snapshot rebuild are skipped.
    /// </summary>
    public void Update()
    {
        if (humanHud != null)
        {
            humanHud.Update();
        }

        for (int i = 0; i < mAllyContainer.Count; i++)
        {
            mAllyContainer[i].Update();
        }

        for (int j = 0; j < m_enemyList.Count; j++)
        {
            m_enemyList[j].Update();
        }

        for (int k = 0; k < m_summonList.Count; k++)
        {
            m_summonList[k].Update();
        }
    }

    /// <summary>
    /// Drops the HUD reference without calling OnReset on it. It turns off the local creature's
    /// spine-angle targeting and bottom layer, then clears allies and enemies. Summons are not
    /// touched here.
    /// </summary>
    public void Reset()
    {
        if (humanHud != null)
        {
            humanHud = null;
        }

        if (myPlayer != null)
        {
            // Unity's bool conversion is false for a destroyed creature as well as a null one.
            if (myPlayer.Creature)
            {
                myPlayer.Creature.EnableTargetSpineAngle(false);
                myPlayer.Creature.EnableBottomLayer(false);
            }

            myPlayer = null;
        }

        mAllyContainer.Clear();
        mEnemyContainer.Clear();
        m_enemyList.Clear();
    }

    /// <summary>
    /// Builds the room's players (PlayerFactory) and lists the enemies for Update and GetEnemyList.
    /// </summary>
    public void CreatePlayers()
    {
        // The out parameters replace all four fields with new containers from the factory, and the
        // enemy list is rebuilt to match.
        PlayerFactory.CreatePlayers(out humanHud, out mAllyContainer, out mEnemyContainer, out myPlayer);
        m_enemyList = mEnemyContainer.Values.ToList();
    }

    public void CreateSummonClone(long playerId)
    {
        PlayerFactory.CreateSummonHumanEnemy(playerId, ref mSummonContainer);
        m_summonList = mSummonContainer.Values.ToList();
    }

    public void DestroyAllSummonClone()
    {
        // Walks from the last index down so removing the current entry leaves the lower indexes
        // unchanged for ElementAt.
        for (int i = mSummonContainer.Count - 1; i >= 0; i--)
        {
            KeyValuePair<long, TheSummon> keyValuePair = mSummonContainer.ElementAt(i);
            mSummonContainer[keyValuePair.Key] = null;
            if (keyValuePair.Value.Creature != null)
            {
                UnityEngine.Object.Destroy(keyValuePair.Value.Creature.gameObject);
            }

            mSummonContainer.Remove(keyValuePair.Key);
        }

        m_summonList.Clear();
    }
}
