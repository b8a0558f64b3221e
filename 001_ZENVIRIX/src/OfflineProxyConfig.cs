using UnityEngine;

public class OfflineProxyConfig : UnitySingletonPersistent<OfflineProxyConfig>
{
    #region constant

    public const bool Enabled =
#if !LIVE_RELEASE
      false;
#else
      false;
#endif
    
    #endregion

    #region field

    [Multiline]
    public string Comment;

    public bool Enable;

    public UserCache Me;

    public UserCache Enemy;

    public ClientRoomCache Room;

    public bool MatchShouldBeCanceled = false;

    public bool TestPveMatchUnready = false;

    public bool TestPveMatchQuit = false;

    public float AllReadyNotiDelaySec = 0;

    public float BattleNotiRpcDealyAverageSec = 0f;

    public float BattleNotiRpcDealyRangeSec = 0f;

    #endregion

    #region method

    private new void Awake()
    {
      base.Awake();

      if (this.isAwakeDestroy)
      {
        return;
      }

      if (this.Room != null)
      {
        this.Room.Validate();
        this.Room.UpdateContainer();
      }
    }

    #endregion
}
