using UnityEngine;
using ProtoBuf;

/// <summary>
/// Holds no members, so it behaves exactly like BaseDialog.
/// </summary>
public class BuyResourcesResultPopup : BaseDialog
{

}
