/*
 * Holds one player's PvP weak point: its index, hit point and status.
 */
#region

using System;

#endregion
[Serializable]
public class c_BattlePlayerPvpWeakPoint {
    public long PlayerId;
    public int Index;
    public HitPoint HitPoint;
    public PvpWeakPointStatus Status;
}
