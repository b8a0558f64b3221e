using System;
using System.Collections.Generic;

/// <summary>
/// 서바이벌-유저정보
/// </summary>
[Serializable]
public class SurvivalUserData
{
	/// <summary>
	/// 팀 아이디
	/// </summary>
	public int teamId = 0;
    /// <summary>
    /// Kill count for this user in the survival match. It starts at 0.
    /// </summary>
    public int killCnt = 0;

	/// <summary>
	/// 사용하는 rpc의 버전
	/// </summary>
    public int rpcVer = 0;

	/// <summary>
	/// 유저아이디정보
	/// </summary>
	public vt_Player player = new vt_Player();

	/// <summary>
	/// 유저의 코스튬 정보
	/// </summary>
    public SurvivalCostume costume = new SurvivalCostume();

	/// <summary>
	/// 유저의 멀티 시점에서 치장에 대한 정보
	/// </summary>
	public PlayerLook playerLook = new PlayerLook();

	/// <summary>
	/// 프로필정보
	/// </summary>
	public vt_Profile profile = new vt_Profile();

    /// <summary>
    /// 패시브 스텟 리스트
    /// </summary>
    public List<vt_StatOption> passiveStatList = new List<vt_StatOption>();

    /// <summary>
    /// 배틀플레이어스킬 정보
    /// </summary>
    public List<c_BattlePlayerSkill> skillList = new List<c_BattlePlayerSkill>();

    /// <summary>
    /// 배틀플레이어버프 정보
    /// </summary>
    public List<c_BattlePlayerBuff> buffList = new List<c_BattlePlayerBuff>();

    /// <summary>
    /// 배틀플레이어능력 정보
    /// </summary>
    public c_BattlePlayerAbility ability = new c_BattlePlayerAbility();

    /// <summary>
    /// 배틀플레이어상태 정보
    /// </summary>
    public c_BattlePlayerStatus status = new c_BattlePlayerStatus();

    /// <summary>
    /// 캐릭터 데이터 정보
    /// </summary>
    public c_BattlePlayerData playerData = new c_BattlePlayerData();

    /// <summary>
    /// 배틀플레이어아이템 정보
    /// </summary>
    public List<c_BattlePlayerItem> itemList = new List<c_BattlePlayerItem>();

    /// <summary>
    /// 스페셜 옵션
    /// </summary>
    public List<c_BattlePlayerSpecialOption> specialOptionList = new List<c_BattlePlayerSpecialOption>();

    /// <summary>
    /// 배틀유저무기 정보
    /// </summary>
    public c_BattlePlayerWeapon weapon = new c_BattlePlayerWeapon();

	/// <summary>
	///배틀유저이동수단 정보
	/// </summary>
	public c_BattlePlayerVehicle vehicle = new c_BattlePlayerVehicle();

	/// <summary>
	/// 명중률 정보
	/// </summary>
	public vv_Accuracy accuracy = new vv_Accuracy();

	/// <summary>
	/// 버프형 아이템 정보
	/// </summary>
	public List<int> buffItems = new List<int>();

    /// <summary>
    /// 서바이벌 시작 시각
    /// </summary>
    public DateTime matchStartDate = new DateTime();
}
