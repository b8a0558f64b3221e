/*
 * Monster summon whose constructor only passes battlePlayer to TheSummon.
 */
using System;
using UnityEngine;

[Serializable]
public class TheSummonMonster : TheSummon
{
    public TheSummonMonster(TheMonster monster, c_BattlePlayer battlePlayer) : base(battlePlayer)
    {

    }
}
