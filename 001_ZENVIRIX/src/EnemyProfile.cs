
/// <summary>
/// Fills an opponent's profile card with the level and an experience bar whose fill is Exp divided
/// by the experience that level needs.
/// </summary>
public class EnemyProfile : LobbyProfile
{
	public void Set(MatchUserInfo matchUserInfo)
	{
		profileGuildLabel.text = string.Empty;
		profileLevelLabel.text = string.Format("Lv. {0}", matchUserInfo.player.Level);
		l_Character l_Character2 = l_Character.List.Find((l_Character e) => e.Level == matchUserInfo.player.Level);
		// Stays 1, a full bar, when no level row matches or NeedExp is 0; 450 of 1200 gives 0.375,
		// shown as 37.50%.
		float value = 1f;
		if (l_Character2 != null && l_Character2.NeedExp > 0)
		{
			value = matchUserInfo.player.Exp / (float)l_Character2.NeedExp;
		}
		profileExpSlider.value = value;
		LobbyExpLabel.text = string.Format("{0:00.00}%", value * 100f);
	}

	public void SetEnemy(vt_Player enemy, vt_Account account)
	{
		int level = enemy.Level;
		int exp = enemy.Exp;
		int needExp = l_Character.GetNeedExp(level);
		profileNameLabel.text = UIHelp.UIHelper.GetNationalAthleteName(enemy);
		profileGuildLabel.text = string.Empty;
		profileLevelLabel.text = level.ToString();
		profileExpSlider.value = ((exp != 0) ? (exp / (float)needExp) : 0f);
	}
}
