/// <summary>
/// Names which contents-control group a control belongs to, numbered 0 to 9 in order.
/// </summary>
public enum EContentsCtrlType
{
    None,
    LobbyCtrl,
    ShopCtrl,
    CharacterCtrl,
    SkillCtrl,
    GuildCtrl,
    AdventrueCtrl,
    EventModuleCtrl,
    NationalRankingCtrl,
    SideBarMenuCtrl
}
