/*
 * Item tooltip dialog whose only addition is its popup type, with Show using the base behavior.
 */
using UnityEngine;
using System;

public class ItemToolTip : BaseDialog
{
    public override EPopUpType Type { get { return EPopUpType.ItemToolTip; } }

    public override void Show()
    {
        base.Show();
    }
}
