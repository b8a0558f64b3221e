/*
 * Builds the battle record of one buff a player holds, using buff table rows. Each buff gets three
 * c_BuffFunction entries, one for each SkillFuncion/Value pair on the buff row. Each entry's
 * rawType comes from the first l_StatOptionGroup row that names that function, or is 0 when no row
 * does. CreateWith turns a skill id into its skill row and then its buff row before building. The
 * skill-based constructor then adds the player's stat options for that skill into the matching
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

[System.Serializable]
public class c_BattlePlayerBuff
{
	public c_BattlePlayerBuff()
	{
		;
	}
	
	/// <summary>
	/// Entries are added in the order function 1, 2, 3. If a buff repeats a function, later lookups
	/// by function find only the first entry with it.
	/// </summary>
	public c_BattlePlayerBuff(long playerId, l_Skill skillData, l_Buff buffData, List<vt_StatOption> listvStatOption)
	{
		int SkillId = skillData.Id;
		
		this.playerId = playerId;
		this.buffId = buffData.Id;
		this.buffTime = buffData.ActionTime;
		this.buffTick = buffData.ActionTick;
		this.buffType = buffData.BuffType;
		
		int statType = 0;  
		// List.Find returns the first matching row, or null when none matches, which is why the
		// null check follows.
		var statInfo = l_StatOptionGroup.List.Find(x => x.SkillFunction == buffData.SkillFuncion1);  
	    if (statInfo != null)                                                      
	    {                                                                          
		    statType = statInfo.StatType;                                      
		}
		
		functionList.Add(new c_BuffFunction() {function =  (SkillFunction) buffData.SkillFuncion1, rawValue = buffData.Value1, rawType = statType});
		
		// Reset before each lookup so that a miss gives 0 instead of the previous slot's stat
		// type.
		statType = 0;  
		statInfo = l_StatOptionGroup.List.Find(x => x.SkillFunction == buffData.SkillFuncion2);  
	    if (statInfo != null)                                                      
	    {                                                                          
		    statType = statInfo.StatType;                                      
		}
		functionList.Add(new c_BuffFunction() {function =  (SkillFunction) buffData.SkillFuncion2, rawValue = buffData.Value2, rawType = statType});
		
		statType = 0;  
		statInfo = l_StatOptionGroup.List.Find(x => x.SkillFunction == buffData.SkillFuncion3);  
	    if (statInfo != null)                                                      
	    {                                                                          
		    statType = statInfo.StatType;                                      
		}
		
		functionList.Add(new c_BuffFunction() {function =  (SkillFunction) buffData.SkillFuncion3, rawValue = buffData.Value3, rawType = statType});
		
		for(int i = 0; i < listvStatOption.Count(); i++)
		{
			// Takes the first group row whose StatType equals the option's. That row's SkillId and
			// SkillFunction decide where the bonus goes.
			l_StatOptionGroup statOptInfo = l_StatOptionGroup.List.Where(x => x.StatType == (int) listvStatOption[i].StatType).FirstOrDefault();
			
			// Options whose group row belongs to a different skill add nothing to this buff.
			if(SkillId != statOptInfo.SkillId )
				continue;
			
			// c_BuffFunction is a class, so function refers to the list element itself, and the
			// changes below land in functionList directly.
			c_BuffFunction function = functionList.Where(e => (int) e.function == statOptInfo.SkillFunction).FirstOrDefault();   
		
			if(function == null)
				continue;
			
			int statValue = vt_StatOption.GetRawValueByType(listvStatOption[i].StatType, listvStatOption[i].StatOptionLevel);
			
			// Example: Value1 of 10 and an option worth 5 give rawValue 15, and rawType becomes
			// that option's StatType. A second option on the same function adds its value too, and
			// its StatType replaces the first.
			function.rawValue += statValue;
			function.rawType = (int) listvStatOption[i].StatType;
			
			functionList.Upsert (function,  e => (int) e.function == statOptInfo.SkillFunction);
		}
	}
	
	/// <summary>
	/// Builds the same three slots without any stat option bonuses, for a buff row already in hand.
	/// </summary>
	public c_BattlePlayerBuff(long playerId, l_Buff buffMeta)
	{
		this.playerId = playerId;
		this.buffId = buffMeta.Id;
		this.buffTime = buffMeta.ActionTime;
		this.buffTick = buffMeta.ActionTick;
		this.buffType = buffMeta.BuffType;
		
		int statType = 0;  
		var statInfo = l_StatOptionGroup.List.Find(x => x.SkillFunction == buffMeta.SkillFuncion1);  
	    if (statInfo != null)                                                      
	    {                                                                          
		    statType = statInfo.StatType;                                      
		}
		
		functionList.Add(new c_BuffFunction() {function =  (SkillFunction) buffMeta.SkillFuncion1, rawValue = buffMeta.Value1, rawType = statType});
		
		statType = 0;  
		statInfo = l_StatOptionGroup.List.Find(x => x.SkillFunction == buffMeta.SkillFuncion2);  
	    if (statInfo != null)                                                      
	    {                                                                          
		    statType = statInfo.StatType;                                      
		}
		functionList.Add(new c_BuffFunction() {function =  (SkillFunction) buffMeta.SkillFuncion2, rawValue = buffMeta.Value2, rawType = statType});
		
		statType = 0;  
		statInfo = l_StatOptionGroup.List.Find(x => x.SkillFunction == buffMeta.SkillFuncion3);  
	    if (statInfo != null)                                                      
	    {                                                                          
		    statType = statInfo.StatType;                                      
		}
		
		functionList.Add(new c_BuffFunction() {function =  (SkillFunction) buffMeta.SkillFuncion3, rawValue = buffMeta.Value3, rawType = statType});
	}

    /// <summary>
    /// Returns null when the skill id has no row or the skill's BuffId matches no buff row.
    /// Otherwise listvStatOption is passed to the skill-based constructor, which loops over it.
    /// </summary>
    public static c_BattlePlayerBuff CreateWith(long playerId, int skillId, List<vt_StatOption> listvStatOption)
    {
		l_Skill skillData = l_Skill.List.Find(e => e.Id == skillId);
        if(skillData != null)
        {
			l_Buff buffData = l_Buff.List.Find(e => e.Id == skillData.BuffId);
			
	        if(buffData != null)
	        {
				return new c_BattlePlayerBuff(playerId, skillData, buffData, listvStatOption);
	        }
    	}
    	
    	return null;
    }


	public long playerId;
	
	public int buffId; 
	public int buffTime;
    public int buffTick;
	public int buffType;
	
    //스텟 변경 정보
	public List<c_BuffFunction> functionList = new List<c_BuffFunction>();
}

/// <summary>
/// One effect of a buff. rawValue starts as the buff row's value and can grow by stat option
/// bonuses. rawType holds a stat type from l_StatOptionGroup, or 0 when no row matched.
/// </summary>
[System.Serializable]
public class c_BuffFunction
{
	public c_BuffFunction()
	{
		;
	}
	
	public SkillFunction function;
	public int rawValue;
	public int rawType;
}
