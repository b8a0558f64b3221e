/*
 * A dialog with a serialized web-view panel that reports the payment-wall popup type.
 */
using UnityEngine;
using System;

public class WebViewPopup_PaymentWall : BaseDialog
{
    [SerializeField] private UIPanel WebviewPanel;
    
    public override EPopUpType Type
    {
        get { return EPopUpType.WebViewPopup_PaymentWall; }
    }
}
