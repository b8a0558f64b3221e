using System;
using UnityEngine;

/// <summary>
/// 인게임에서 수행하여야하는 미션 정보 
/// (PVP만 사용 중, PVE나 서바이벌은 쓰지 않음)
/// </summary>
[Serializable]
public class c_InGameMission
{
    /// <summary>
    /// Every private field carries both SerializeField and PacketSerializeField, so it is covered
    /// by Unity serialization and by the packet serializer.
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private long playerId;

    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int missionId;

    /// <summary>
    /// 목표 (1판에서 완수하여야 하는 카운트)
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int goalCount;

    /// <summary>
    /// 현재 수행 중인 미션의 카운트
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int currentCount;

    /// <summary>
    /// 완료 여부 (판마다 체크하고 초기화는 다음 빌드 전에)
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private bool completed;





    public long PlayerId
    {
        get { return this.playerId; }
        set { this.playerId = value; }
    }

    public int MissionId
    {
        get { return this.missionId; }
        set { this.missionId = value; }
    }

    public int GoalCount
    {
        get { return this.goalCount; }
        set { this.goalCount = value; }
    }

    /// <summary>
    /// Nothing here caps CurrentCount at GoalCount or sets Completed. Callers have to keep those in
    /// step.
    /// </summary>
    public int CurrentCount
    {
        get { return this.currentCount; }
        set { this.currentCount = value; }
    }

    /// <summary>
    /// Completed is stored on its own and is not derived from the two counts.
    /// </summary>
    public bool Completed
    {
        get { return this.completed; }
        set { this.completed = value; }
    }
}
