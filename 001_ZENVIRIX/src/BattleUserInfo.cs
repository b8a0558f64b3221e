using System.Collections.Generic;

/// <summary>
/// One side of a saved BattleRecord as it stood in that battle: its match info (look, player and
/// profile, used again to replay or practise against it), what the record lists show, the
/// equipped items and the used stat options of the shooting, survive and technique tabs.
/// </summary>
public class BattleUserInfo
{
    public MatchUserInfo MatchInfo;
    public ItemSubCategory WeaponType;
    public string PlayerName;
    public int Level;
    public int ArenaRank;
    public int ArenaPoint;
    public BodyType BodyType;
    public string GuildName;
    public string Country;
    public int PictureID;
    public float Dps;
    public float Viability;
    public List<vt_PlayerItem> PlayerItemList;
    public List<vt_StatOption> ShootingStatOptionList;
    public List<vt_StatOption> SurviveStatOptionList;
    public List<vt_StatOption> TechniqueStatOptionList;

    /// <summary>
    /// The skills in the two equip slots, slot 1 first, as PresetDataHelper.GetEquipSkillInfo
    /// gives them for the live player; a slot with no equipped option is null.
    /// </summary>
    public List<vt_StatOption> GetEquipSkills()
    {
        List<vt_StatOption> skills = new List<vt_StatOption>();
        for (int slot = 1; slot <= 2; slot++)
        {
            vt_StatOption found = null;
            foreach (List<vt_StatOption> list in new[] { ShootingStatOptionList, SurviveStatOptionList, TechniqueStatOptionList })
            {
                if (found == null && list != null)
                    found = list.Find(x => x.Equipped == slot);
            }
            skills.Add(found);
        }
        return skills;
    }
}
