/*
 * Minimal summoned unit: it takes its id, health and shield from battle data, keeps its summoner,
 * and its Update does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class TheSummon : TheBasePlayer
{
	protected TheBasePlayer MySummoner = null;

    public TheSummon(c_BattlePlayer battlePlayer)
    {
        this.PLAYERID = battlePlayer.playerId;
        InitHP(battlePlayer.Ability.CalcHealth , battlePlayer.Ability.CalcShield);
    }

    public virtual void SetSummoner(TheBasePlayer summoner)
    {
		this.MySummoner = summoner;
    }

	public override void Update()
	{
	}
}
