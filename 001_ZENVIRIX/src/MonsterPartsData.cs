using System;

/// <summary>
/// 몬스터 부위 정보
/// </summary>
[Serializable]
public class MonsterPartsData
{
    /// <summary>
    /// 부위 체력
    /// </summary>
    public int partsHP;

    /// <summary>
    /// 깨질때의 추가 피해
    /// </summary>
    public int addDamage;

    /// <summary>
    /// 부위파괴보상
    /// </summary>
    public int partsRewardGroup;

    /// <summary>
    /// 신비한 결정 부위파괴보상
    /// </summary>
    public int mysteryCrystalPartsRewardGroup;
}
