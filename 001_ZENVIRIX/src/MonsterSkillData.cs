using System;

/// <summary>
/// 몬스터 스킬 정보
/// </summary>
[Serializable]
public class MonsterSkillData
{
    /// <summary>
    /// 스킬번호
    /// </summary>
    public int skill;

    /// <summary>
    /// 캔슬부위
    /// </summary>
    public int cancelParts;

    /// <summary>
    /// 캔슬카운트
    /// </summary>
    public int cancelCount;
}
