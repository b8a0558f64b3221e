/// <summary>
/// Kinds of UI element to build; None is 0, Texture 9.
/// </summary>
public enum UIMakeType
{
    None = 0,
    BaseScene,
    BaseNormal,
    BasePopup,
    BaseDialog,
    ScrollView,
    Button,
    Label,
    Sprite,
    Texture
}
