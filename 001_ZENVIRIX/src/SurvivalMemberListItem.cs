/*
 * Shows one survival member entry in one of three states. A null profile shows a waiting
 * placeholder, a nonzero GuildId shows a layout with the guild name, and anything else shows the
 * layout without it. SetData stores the profile, toggles the three root objects, then calls both
 * fill methods. Each fill method returns early unless its own state applies, so only one widget
 * set is written. The set_ helpers read the stored profile and take the target widget as a
 * parameter, which lets both layouts share them.
 */
using System.Collections.Generic;
using UnityEngine;

public class SurvivalMemberListItem : UIScrollListBase
{
    [SerializeField]
    private GameObject obj_GuildOn;
    [SerializeField]
    private GameObject obj_GuildOff;
    [SerializeField]
    private GameObject obj_Waiting;

    [SerializeField]
    private UITexture tex_GPhoto;
    [SerializeField]
    private UITexture tex_GFlag;
    [SerializeField]
    private GameUITexture tex_GGrade;
    [SerializeField]
    private UILabel label_GArena;
    [SerializeField]
    private UILabel label_GLevel;
    [SerializeField]
    private UILabel label_GName;
    [SerializeField]
    private UILabel label_GGuildName;


    [SerializeField]
    private UITexture tex_Photo;
    [SerializeField]
    private UITexture tex_Flag;
    [SerializeField]
    private GameUITexture tex_Grade;
    [SerializeField]
    private UILabel label_Arena;
    [SerializeField]
    private UILabel label_Level;
    [SerializeField]
    private UILabel label_Name;

    private vt_Profile _data = null;

    public void SetData(vt_Profile profile)
    {
        _data = profile;

        setting_Object();
        setting_GuildOn();
        setting_GuildOff();
    }

    void setting_Object()
    {
        // These three conditions are mutually exclusive and cover every case, so exactly one root
        // object ends up active.
        obj_GuildOn.SetActive(_data != null && _data.GuildId != 0);
        obj_GuildOff.SetActive(_data != null && _data.GuildId == 0);
        obj_Waiting.SetActive(_data == null);
    }

    void setting_GuildOn()
    {
        if (_data == null || _data.GuildId == 0)
            return;

        set_Photo(tex_GPhoto, tex_GFlag);
        set_Grade(tex_GGrade);
        set_Arena(label_GArena);
        set_Level(label_GLevel); 
        set_Name(label_GName);
        set_GuildName(label_GGuildName);
    }
    void setting_GuildOff()
    {
        if (_data == null || _data.GuildId != 0)
            return;

        set_Photo(tex_Photo, tex_Flag);
        set_Grade(tex_Grade);
        set_Arena(label_Arena);
        set_Level(label_Level); 
        set_Name(label_Name);
    }

    void set_Photo(UITexture tex_Profile, UITexture tex_flag)
    {
        UIManager.I.GetPictureAndNationFlag(tex_Profile, tex_flag, _data);
    }

    void set_Grade(GameUITexture tex)
    {
        // Searches the arena rank table linearly for the profile's rank id. If nothing matches,
        // the grade texture keeps whatever color it already had, which may be left over from an
        // earlier profile.
        l_ArenaRank rankData = l_ArenaRank.List.Find(x => x.ArenaRankId == _data.ArenaRank);
        if (rankData != null)
            tex.color = NGUIText.ParseColor24(rankData.ArenaProfileColor, 0);
    }

    void set_Arena(UILabel label)
    {
        // Shows the raw rank id number, not a name.
        label.text = _data.ArenaRank.ToString();
    }

    void set_Level(UILabel label)
    {
        label.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, _data.Level);
    }

    void set_Name(UILabel label)
    {
        // The helper receives the whole profile rather than only the name field.
        label.text = UIHelp.UIHelper.GetNationalAthleteName(_data);
    }

    void set_GuildName(UILabel label)
    {
        label.text = _data.GuildName;
    }
}
