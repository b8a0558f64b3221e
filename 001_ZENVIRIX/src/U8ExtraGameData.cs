using System.Collections.Generic;

using MiniJSON;

/// <summary>
/// U8扩展游戏数据
/// </summary>
public class U8ExtraGameData
{
	/// <summary>
	/// 选择服务
	/// </summary>
	public const int TYPE_SELECT_SERVER = 1;
	/// <summary>
	/// 创建角色
	/// </summary>
	public const int TYPE_CREATE_ROLE = 2;
	/// <summary>
	/// 进入游戏
	/// </summary>
	public const int TYPE_ENTER_GAME = 3;
	/// <summary>
	/// 角色升级
	/// </summary>
	public const int TYPE_LEVEL_UP = 4;
	/// <summary>
	/// 退出游戏
	/// </summary>
	public const int TYPE_EXIT_GAME = 5;

	/// <summary>
	/// 游戏数据类型
	/// </summary>
	public int dataType {get; set;}
	/// <summary>
	/// 角色Id
	/// </summary>
	public string roleID {get; set;}
	/// <summary>
	/// 角色名称
	/// </summary>
	public string roleName {get; set;}
	/// <summary>
	/// 角色等级
	/// </summary>
	public string roleLevel {get; set;}
	/// <summary>
	/// 区服id
	/// </summary>
	public int serverID {get; set;}
	/// <summary>
	/// 区服name
	/// </summary>
	public string serverName {get; set;}
	/// <summary>
	/// 角色所拥有的游戏币
	/// </summary>
	public int moneyNum {get; set;}
	/// <summary>
	/// 角色创建时间
	/// </summary>
	public long roleCreateTime {get; set;}
	/// <summary>
	/// 当前等级升级时间
	/// </summary>
	public long roleLevelUpTime {get; set;}
	/// <summary>
	/// vip等级
	/// </summary>
	public string vip {get; set;}

    /// <summary>
    /// Serializes all fields under their property names. Null strings are written as JSON null; the
    /// type constants fill dataType.
    /// </summary>
    public string toJSON()
    {
		var resultStr = Json.Serialize(new Dictionary<string, object>
        {
			{ "dataType", dataType },
			{ "serverID", serverID },
			{ "serverName", serverName },
			{ "roleID", roleID },
			{ "roleName", roleName },
			{ "roleLevel", roleLevel },
			{ "moneyNum", moneyNum },
			{ "roleCreateTime", roleCreateTime },
			{ "roleLevelUpTime", roleLevelUpTime },
			{ "vip", vip }
		 });
        
        return resultStr;
    }
}
