/*
 * Maps a row of the vt_GuildStage table. It records the world, stage and mode tied to a guild,
 * start, estimate and end times, a monster health value and a player count. All values are plain
 * getters and setters, so nothing here keeps EndDateTime after StartDateTime or keeps counts
 * non-negative.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ZENVIRIX;
using UnityEngine;

[System.Serializable]
[Table("vt_GuildStage")]
public class vt_GuildStage
{
	/// <summary>
	/// This is the sole key, and it has no DatabaseGeneratedOption.None, so under Entity
	/// Framework's single-integer-key convention the database assigns it.
	/// </summary>
	[Key]
	[Column( Order = 0)]
    public long GuildStageId { get { return guildStageId; } set { guildStageId = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	long	guildStageId	;

	public int GuildId { get { return guildId; } set { guildId = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	guildId	;

	public int WorldId { get { return worldId; } set { worldId = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	worldId	;

	public int StageId { get { return stageId; } set { stageId = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	stageId	;

	public int ModeId { get { return modeId; } set { modeId = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	modeId	;

	public DateTime StartDateTime { get { return startDateTime; } set { startDateTime = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	System.DateTime	startDateTime	;

	public int MosterHealth { get { return mosterHealth; } set { mosterHealth = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	mosterHealth	;

	public int PlayerCount { get { return playerCount; } set { playerCount = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	playerCount	;

	/// <summary>
	/// EstimateTime is a DateTime, not a duration, and like the other dates it holds
	/// DateTime.MinValue until set.
	/// </summary>
	public DateTime EstimateTime { get { return estimateTime; } set { estimateTime = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	System.DateTime	estimateTime	;

	public DateTime EndDateTime { get { return endDateTime; } set { endDateTime = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	System.DateTime	endDateTime	;
}
