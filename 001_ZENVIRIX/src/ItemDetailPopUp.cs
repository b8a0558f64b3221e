/// <summary>
/// Item detail dialog that adds only its popup type to the base dialog's show behavior.
/// </summary>
public class ItemDetailPopUp : BaseDialog
{
    public override EPopUpType Type { get { return EPopUpType.ItemDetailPopUp; } }

    public override void Show()
    {
        base.Show();
    }
}
