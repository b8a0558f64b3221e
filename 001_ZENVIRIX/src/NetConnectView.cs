using UnityEngine;

/// <summary>
/// Server select of the login scene: reads the last patch record and asks the UDW server about the
/// service, whose answer names the lobby server (Url "ip:port:name") and the versions. It is
/// complete once the service answers Ok; a maintenance, update or failed answer shows the UDW
/// popup instead, and the login goes no further.
/// </summary>
public class NetConnectView : BaseDialog
{
    public bool IsComplate = false;

    public override EPopUpType Type
    {
        get { return EPopUpType.NetConnectView; }
    }

    public override void Show()
    {
        base.Show();

        IsComplate = false;
        UnitySingletonPersistent<PatchManager>.I.VersionCheck();
        UnitySingletonPersistent<GameManager>.I.CheckUdwState(OnUdwChecked);
    }

    public override void OnClose()
    {
        base.OnHide();
    }

    private void OnUdwChecked()
    {
        IsComplate = true;
    }
}
