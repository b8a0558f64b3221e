/// <summary>
/// Popup form with no members of its own, deriving everything from BasePopupForm.
/// </summary>
public class ActiveSkillEnchantForm : BasePopupForm
{
}
