using UnityEngine;
using System;

using ZENVIRIX;
using Hwal2;

/*
 * @brief 네트워크 예외
 */
namespace Hwal2
{
    /// <summary>
    /// Parameterless, so it carries only the default Exception message.
    /// </summary>
    public class NetException : Exception
    {
        public NetException()
        {
        }
    }
}

/* -----------------------------------------------------------
 *  NetCharacterMoneyInfo -> NetCharacterMoneyInfoServer -> NetCharacterMoneyInfoClient
 * ----------------------------------------------------------- */


/*
 * @brief Server의 캐릭터 화폐 정보
 */
[Serializable]
public class NetCharacterMoneyInfoServer : NetCharacterMoneyInfo
{
    /// <summary>
    /// Server-only timestamps. The client subclass carries short honorTime/arrowTime counters
    /// instead.
    /// </summary>
    public DateTime honordt;
    public DateTime arrowdt;
}



/*
 * @brief Server, Client의 캐릭터 화폐 정보
 */
[Serializable]
public class NetCharacterMoneyInfo
{
    public int cash;
    public int gold;
    public int enchant_stone;
    /// <summary>
    /// short limits honor and arrow to -32768..32767.
    /// </summary>
    public short honor;
    public short arrow;
}

/*
 * @brief Client의 캐릭터 화폐 정보
 */
[Serializable]
public class NetCharacterMoneyInfoClient : NetCharacterMoneyInfo
{
    public short honorTime;
    public short arrowTime;
}




/*
 * @brief 캐릭터 스킬그룹 슬롯 정보
 */
public class SkillGroupEquipInfo
{
    public int skillgroupindex;
    public int slotindex;
}

/*
 * @brief 캐릭터 업적 정보
 */
public class SimpleAchievementData
{
    public AchievementType type;
    public int achievementindex;
    public string code;
    public int data;
}

/*
 * @brief 캐릭터 인벤 정보
 */
public class InvenCharacterInfo
{
    /// <summary>
    /// Tab sizes are Int16, so each is capped at 32767.
    /// </summary>
    public Int16 inven_equip_tab_size;
    public Int16 inven_costume_tab_size;
    public Int16 inven_consume_tab_size;
    public Int16 inven_vehicle_tab_size;
    public Int16 inven_vehicleequip_tab_size;
}

public class PvPCharacterInfo
{
    public int pvp_leaguepoint;
    public int pvp_total_win;
    public int pvp_total_lose;
    /// <summary>
    /// sbyte keeps league levels within -128..127.
    /// </summary>
    public sbyte pvp_league_level;
    public sbyte pvp_max_league_level;
    public int pvp_max_successive_count;
    public int pvp_current_successive_win;
    public int pvp_prev_successive_win;
    public System.DateTime pvp_successive_win_dt;
}

public class PvECharacterInfo
{
    public int pve_world_index;
    public int pve_stage_index;
    public int pve_monster_kill_count;
    public int pve_awaken_monster_kill_count;
}
/*
 * @brief 제한된 캐릭터 정보
 */
public class NetSimpleCharacterInfo
{
    public int accountId;
    public int playerId;
}


public class DetailMail: Mail
{
    public string contents;
}


/// <summary>
/// Serializable so Unity and binary serializers include these public fields.
/// </summary>
[Serializable]
public class NetCharacterStatus
{
    public int Attack;// 공격력

    public int IncreaseWeaponDamageByPercent;//무기 강화 효과 (%)
    public int IncreaseWeaponDamage;         //무기 강화 효과

    public int IncreaseTotalDamage;          //추가 피해 (개인 방어력에 무시)
    public int IncreaseTotalDamageByPercent; //추가 피해 (%) (개인 방어력에 무시)

	public int Health;//체력

	public int Shield;//방어력

	/// <summary>
	/// Int16 caps LeaguePoint and ExtraExp at 32767.
	/// </summary>
	public Int16 LeaguePoint;//전투력

	public Int16 ExtraExp;//추가 경험치량

	public void AddStat(StatOption type, int value)
	{
		
	}
}
