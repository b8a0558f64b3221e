using UIHelp;
using UnityEngine;

/// <summary>
/// Base of the player ranking rows of the total ranking form. It shows the entry's rank (a medal
/// for ranks 1 to 3), name, level, guild and points; subclasses keep the tab that owns the row.
/// </summary>
public class RankingListItem : UIScrollListBase
{
	public UILabel Label_Rank;
	public UILabel Label_Name;
	public UILabel Label_Level;
	public UILabel Label_Guild;
	public UILabel Label_Point;
	public UISprite[] MedalSprite = new UISprite[0];
	public UITexture PictureTexture;
	public UITexture NationTexture;

	protected int index;
	protected vArenaRanking rank;

	/// <summary>Finds the labels by their names under the row when the prefab leaves them unset.</summary>
	public virtual void Awake()
	{
		if (Label_Rank == null) Label_Rank = GetChildLabel("Label_Rank");
		if (Label_Name == null) Label_Name = GetChildLabel("Label_Name");
		if (Label_Level == null) Label_Level = GetChildLabel("Label_Level");
		if (Label_Guild == null) Label_Guild = GetChildLabel("Label_Guild");
		if (Label_Point == null) Label_Point = GetChildLabel("Label_Point");
	}

	/// <summary>obj is the row's vArenaRanking; root is the owning tab, which subclasses keep.</summary>
	public virtual void OnSetItemData(int index, object obj, object root = null)
	{
		this.index = index;
		rank = obj as vArenaRanking;
		if (rank == null)
			return;

		SetRank(rank.Ranking);
		if (rank.Profile != null)
		{
			SetText(Label_Name, UIHelper.GetNationalAthleteName(rank.Profile));
			SetText(Label_Guild, rank.Profile.GuildName);
			Singleton<UIManager>.I.GetPictureAndNationFlag(PictureTexture, NationTexture, rank.Profile);
		}
		SetText(Label_Level, UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, rank.Level));
		SetText(Label_Point, rank.Point.ToString("n0"));
	}

	protected static GameObject GetChildObj(GameObject source, string name)
	{
		return BaseForm.GetChildObj(source, name);
	}

	private UILabel GetChildLabel(string name)
	{
		GameObject go = GetChildObj(gameObject, name);
		return go != null ? go.GetComponent<UILabel>() : null;
	}

	private void SetRank(int ranking)
	{
		for (int i = 0; i < MedalSprite.Length; i++)
			MedalSprite[i].gameObject.SetActive(false);

		if (ranking >= 1 && ranking <= MedalSprite.Length && ranking <= 3)
		{
			MedalSprite[ranking - 1].gameObject.SetActive(true);
			if (Label_Rank != null)
				Label_Rank.gameObject.SetActive(false);
			return;
		}

		if (Label_Rank != null)
			Label_Rank.gameObject.SetActive(true);
		SetText(Label_Rank, ranking > 0 ? ranking.ToString() : UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoRank));
	}

	private static void SetText(UILabel label, string text)
	{
		if (label != null)
			label.text = text;
	}
}
