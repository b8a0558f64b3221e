/*
 * On close, saves the option settings if the option instance exists, pushes settings to the
 * server, then closes the form.
 */
using UnityEngine;

public class OptionForm : BaseTabForm
{
    public override EFormType Type { get { return EFormType.OptionForm; } }
    public override BaseForm.E_STYLE Style { get { return BaseForm.E_STYLE.POPUP; } }

    public override void OnClose()
    {
        if (Singleton<OptionInfo>.I != null)
        {
            Singleton<OptionInfo>.I.Save(true, false);
        }
        AuthRpcHelper.PushSetting();
        base.OnClose();
    }
}
