/*
 * Fills the lobby profile panel from the cached selected player: level, name, guild, experience
 * bar and percentage, portrait and flag, and arena rank tint. UpdateCharacterInfo does the full
 * refresh, while SetArenaPoint, SetNationalAthlete and ExpAnimation each update one part.
 * ExpAnimation uses the SliderAnimation that Start attaches to the experience slider, so it works
 * only after Start has run. The button handlers fade to the character detail form or the character
 * select form.
 */
using UnityEngine;
using System;
using UIHelp;

public class LobbyProfile : MonoBehaviour
{
    private const float c_fAniamtionTime = 0.5f;

    public UITexture profileFaceTexture;
    public UITexture nationFlagTexture;
    public UILabel profileGuildLabel;
    public UILabel profileNameLabel;
    public UILabel profileLevelLabel;
    public UILabel profileGuildName;
    public UITexture profileArenaClass;
    public UILabel profileArenaRankId;

    public GameObject nationalAthleteFxObj;

    public UISlider profileExpSlider;
    public UILabel LobbyExpLabel;

    public UILabel ArenaPointLabel;	//아레나 포인트

    public SliderAnimation expSliderAni { get; private set; }

    private void Start()
    {
        expSliderAni = profileExpSlider.gameObject.AddComponent<SliderAnimation>();
    }

    public virtual void UpdateCharacterInfo()
    {
        var chaInfo = Cache.Me.SelectedPlayer;
        profileGuildLabel.text = string.Empty;
        profileLevelLabel.text = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.LEVEL_FORM).Replace("@VALUE@", chaInfo.Level.ToString());
        profileNameLabel.text = UIHelper.GetMyNationalAthleteName();

        vt_Guild	tSelGuildInfo = Cache.Me.GetSelectedGuildInfo();

        // Without a selected guild, the guild name label keeps its previous text.
        if( tSelGuildInfo != null )
        {
            profileGuildName.text = tSelGuildInfo.Name;
        }

        // The default is a full bar, so a level whose requirement is zero shows 100% and nothing
        // is divided by zero. Example: 50 exp of 200 needed gives 0.25, shown as "25.00%"; 5%
        // shows as "05.00%" because of the two-digit integer pattern.
        float fExpSliderRatio = 1.0f;

        int requireExp = l_Character.GetNeedExp(chaInfo.Level);

        if (requireExp != 0)
        {
            fExpSliderRatio = chaInfo.Exp / (float)requireExp;
        }

            profileExpSlider.value = fExpSliderRatio;

        LobbyExpLabel.text = string.Format("{0:00.00}%", fExpSliderRatio * 100f);


        Singleton<UIManager>.I.GetMyPictureAndNationFlag(profileFaceTexture, nationFlagTexture);


        //아레나 랭크 정보 갱신
        l_ArenaRank tArena = l_ArenaRank.List.Find(x => { return x.ArenaRankId == chaInfo.ArenaRank; });

        // If no rank row matches, the tint and the rank number keep their old values. The profile
        // color is parsed as a 24-bit color string read from offset 0.
        if (tArena != null)
        {
            profileArenaClass.color = NGUIText.ParseColor24(tArena.ArenaProfileColor, 0);
            profileArenaRankId.text = chaInfo.ArenaRank.ToString();
        }
    }

    public void SetArenaPoint(int arenaPoint)
    {
        ArenaPointLabel.text = UIHelper.TextCommaFormat(arenaPoint);
    }

    public void ExpAnimation(float startExp, float targetExp)
    {
        // The duration is c_fAniamtionTime (0.5 s), and the one-second delay is set after the
        // animation has started.
        expSliderAni.StartAniamtion(startExp, targetExp, c_fAniamtionTime);
        expSliderAni.SetDelayTime(1.0f);
    }

    #region Direct Access Buttons
    public void GotoCharacterDetailInfo()
    {
        // The detail form reads the player id and the bot flag from static fields, so both are set
        // before the fade begins.
        CharDetailInfo.CachedPlayerId = Cache.Me.SelectedPlayer.PlayerId;
        CharDetailInfo.CachedBot = false;
        StartCoroutine(UIManager.BaseScene.FadeShowForm(EFormType.CharDetailInfo, false, null));
    }

    public void GotoCharCreateSelect()
    {
        StartCoroutine( UIManager.BaseScene.FadeShowForm( EFormType.CharSelectForm, false, () =>
        {
            // Runs only after the select form has been shown, when GetActiveForm can find it.
            var charSelectForm = UIManager.BaseScene.GetActiveForm<CharSelectForm>();
            charSelectForm.hasBackMainForm = true;
        } ) );
    }

    public void SetNationalAthlete(bool isNatinalAthlete)
    {
        // SetActive is called only when the state changes, but the name label is refreshed on
        // every call.
        if (nationalAthleteFxObj.activeSelf != isNatinalAthlete)
        {
            nationalAthleteFxObj.SetActive(isNatinalAthlete);
        }

        profileNameLabel.text = UIHelper.GetMyNationalAthleteName();
    }
    #endregion
}
