/// <summary>
/// Popup form that adds no members to BasePopupForm; its behaviour is all inherited.
/// </summary>
public class ActiveSkillChangeForm : BasePopupForm
{
}
