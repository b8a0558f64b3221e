/*
 * A popup shell for PVP rewards that adds only its own popup type.
 */
using System;

using UnityEngine;

public class PVPRewardPopUp : BaseDialog
{

    public override EPopUpType Type
    {
        get { return EPopUpType.PVPRewardPopUp; }
    }

    public override void Show()
    {
        base.Show();
    }
}
