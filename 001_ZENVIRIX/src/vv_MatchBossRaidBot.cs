/*
 * Pairs a player id with a raid id as a row of the vv_MatchBossRaidBot table, keyed by PlayerId
 * alone, so each player can have at most one row; RaidId is an ordinary unkeyed column.
 */
using UnityEngine;
using ZENVIRIX;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

[Serializable]
[Table("vv_MatchBossRaidBot")]
public class vv_MatchBossRaidBot
{
	[SerializeField]
	[ PacketSerializeField ]
	private Int32 raidId;

	[SerializeField]
	[ PacketSerializeField ]
	private Int64 playerId;

	public Int32 RaidId
	{
		get { return raidId;}
		set{ raidId = value;}
	}
	
	[Column(Order=1), Key, DatabaseGenerated(DatabaseGeneratedOption.None) ]
	public Int64 PlayerId
	{
		get { return playerId;}
		set{ playerId = value;}
	}
}
