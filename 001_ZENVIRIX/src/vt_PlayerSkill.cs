/*
 * Holds a player's two skill tree slots as a list of ints. The two slots are also exposed as the
 * properties SkillTreeId1 and SkillTreeId2. PlayerId is the only key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
[Table("vt_PlayerSkill")]
public class vt_PlayerSkill{
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private long playerId;
	[UnityEngine.SerializeField]
	public List<int> SkillTreeId = Enumerable.Range(0, 2).Select(e => { return 0; }).ToList();

	[KeyAttribute][DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)][Column(Order=0)]
	public long PlayerId {
		get{ return playerId; }
		set{ playerId = value; }
	}
	public Int32 SkillTreeId1 {
		get{ return SkillTreeId[0]; }
		set{ SkillTreeId[0] = value; }
	}
	public Int32 SkillTreeId2 {
		get{ return SkillTreeId[1]; }
		set{ SkillTreeId[1] = value; }
	}

    public static vt_PlayerSkill Equip(vt_PlayerSkill playerSkill, int skillTreeId, int slotIndex)
    {
        return new vt_PlayerSkill();
    }

    public static vt_PlayerSkill UnEquip(vt_PlayerSkill playerSkill, int skillTreeId)
    {
        return new vt_PlayerSkill();
    }
}
