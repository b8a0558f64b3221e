/*
 * Drives one row of the guild buff management list, where each row is either an attendance-level
 * reward (buff type 0) or one level of a guild buff type. SetItem picks the mode and fills the
 * icon and level label. It shows a lock overlay when the guild has not reached that level,
 * highlights the selected row and hides the bottom lines on rows whose index is listed in
 * maxLevelIdxs. Guild data comes from Cache.Me, read once in Awake and again inside SetBuffItem. A
 * click reports the row's index, type and level to the popup given to SetParentForm, so that popup
 * must be set before any click.
 */
using System;
using System.CodeDom;
using System.Linq;
using UIHelp;
using UnityEngine;

public class GuildBuffManagementListItem : UIScrollListBase
{
	private GuildBuffManagementPopup ParentForm;

	private bool isAttendanceLevelItem;

	public GameObject SelecteObj;

	public GameObject UnLockObj;

	public UITexture IconTexture;

	public UILabel LevelLabel;

	public UISprite[] BottomLines;

	private int BuffType;

	private int Level = 1;

	private vt_Guild GuildInfo;

	private vt_GuildMember MyGuildMemberInfo;

	/// <summary>
	/// Resets the row to a blank, locked, unselected look before any data arrives, and caches the
	/// selected guild for the level checks below.
	/// </summary>
	private void Awake()
	{
		this.SelecteObj.SetActive(false);
		this.UnLockObj.SetActive(true);
		this.IconTexture.mainTexture = null;
		this.LevelLabel.text = string.Empty;
		this.GuildInfo = Cache.Me.GetSelectedGuildInfo();
		this.MyGuildMemberInfo = Cache.Me.GetSelectedGuildMemberInfo();
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void SetParentForm(GuildBuffManagementPopup popup)
	{
		this.ParentForm = popup;
	}

	public void SetItem(int buffType, int level, int selectedIdx, int[] maxLevelIdxs)
	{
		this.BuffType = buffType;
		this.Level = level;
		// Type 0 is reserved for attendance rows; every other value is looked up as a guild buff
		// type.
		if (buffType == 0)
		{
			this.SetAttendanceLevelItem(level);
		}
		else
		{
			this.SetBuffItem(buffType, level);
		}
		this.SelecteItem(this.ListItem.Index == selectedIdx);
		this.CheckBottomLine(maxLevelIdxs);
	}

	public void SetBuffItem(int buffType, int level)
	{
		this.isAttendanceLevelItem = false;
		vt_Guild myGuildInfo = Cache.Me.GetSelectedGuildInfo();
		// The enhance text replaces the level number only on the guild's current enchant buff row
		// while time remains. The seconds are truncated, so 30.7 s left gives 30 and shows the
		// text, while 0.4 s gives 0 and falls back to the level label.
		if (buffType == myGuildInfo.EnchantBuffType && level == myGuildInfo.EnchantBuffLevel)
		{
			TimeSpan diffTime = myGuildInfo.EnchantBuffExpirationTime.Subtract(UIHelper.GetNowServerTime());
			if ((int)diffTime.TotalSeconds > 0)
			{
				this.LevelLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildBuffPopupIconEnhence, new object[0]);
			}
			else
			{
				this.LevelLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, new object[]
				{
					level
				});
			}
		}
		else
		{
			this.LevelLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, new object[]
			{
				level
			});
		}
		l_GuildBuff myGuildBuffInfo = l_GuildBuff.List.FirstOrDefault((l_GuildBuff x) => x.GuildBuffType == buffType && x.GuildBuffLevel == level);
		// With no table row for this type and level, the row is hidden and the icon and lock state
		// stay as Awake left them.
		if (myGuildBuffInfo == null)
		{
			base.gameObject.SetActive(false);
			return;
		}
		l_Buff buffFunc12 = l_Buff.List.Find((l_Buff x) => x.Id == myGuildBuffInfo.GuildBuffFunction1);
		if (buffFunc12 != null)
		{
			this.IconTexture.mainTexture = ResourceLoader.LoadType<Texture2D>(buffFunc12.Icon, "image.assetbundle");
		}
		// While the enchant buff is active, the second function's icon replaces the first one, if
		// that buff exists.
		if (Cache.Me.IsGuildEnchantBuff(myGuildBuffInfo.GuildBuffType, myGuildBuffInfo.GuildBuffLevel))
		{
			buffFunc12 = l_Buff.List.Find((l_Buff x) => x.Id == myGuildBuffInfo.GuildBuffFunction2);
			if (buffFunc12 != null)
			{
				this.IconTexture.mainTexture = ResourceLoader.LoadType<Texture2D>(buffFunc12.Icon, "image.assetbundle");
			}
		}
		int myBuffLevel = this.GetMyBuffLevelWithBuffType(myGuildBuffInfo.GuildBuffType);
		// The row unlocks once the guild's level for this type reaches the row's level; for
		// example, Buff2Level 3 unlocks rows 1 to 3 of type 2.
		if (myBuffLevel >= myGuildBuffInfo.GuildBuffLevel)
		{
			this.EnableItem(true);
		}
		else
		{
			this.EnableItem(false);
		}
	}

	public void SetAttendanceLevelItem(int attendanceLevel)
	{
		this.isAttendanceLevelItem = true;
		l_GuildDailyReward myGuildDailyReward = l_GuildDailyReward.List.FirstOrDefault((l_GuildDailyReward x) => x.Level == attendanceLevel);
		if (myGuildDailyReward != null)
		{
			this.IconTexture.mainTexture = ResourceLoader.LoadType<Texture2D>(myGuildDailyReward.DailyRewardIcon, "image.assetbundle");
			if (this.GuildInfo.AttendanceLevel >= myGuildDailyReward.Level)
			{
				this.EnableItem(true);
			}
			else
			{
				this.EnableItem(false);
			}
		}
		else
		{
			// The level label below is still set even when the row is hidden.
			base.gameObject.SetActive(false);
		}
		this.LevelLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, new object[]
		{
			attendanceLevel
		});
	}

	/// <summary>
	/// UnLockObj is the lock overlay, so enabling the row hides it.
	/// </summary>
	public void EnableItem(bool isEnable)
	{
		this.UnLockObj.SetActive(!isEnable);
	}

	public void OnSelecteItem()
	{
		this.ParentForm.SelecteItem(this.ListItem.Index, this.BuffType, this.Level);
	}

	public void SelecteItem(bool isSelected)
	{
		this.SelecteObj.SetActive(isSelected);
	}

	/// <summary>
	/// Maps types 1 to 3 onto the guild's three buff level fields; any other type yields 0, which
	/// keeps every row of level 1 or more locked.
	/// </summary>
	private int GetMyBuffLevelWithBuffType(int buffType)
	{
		int buffLevel = 0;
		if (buffType == 1)
		{
			buffLevel = this.GuildInfo.Buff1Level;
		}
		else if (buffType == 2)
		{
			buffLevel = this.GuildInfo.Buff2Level;
		}
		else if (buffType == 3)
		{
			buffLevel = this.GuildInfo.Buff3Level;
		}
		return buffLevel;
	}

	/// <summary>
	/// Hides all bottom lines when this row's index appears in the list; this method only hides
	/// lines and does not show them again.
	/// </summary>
	public void CheckBottomLine(int[] maxLevelIdxs)
	{
		for (int i = 0; i < maxLevelIdxs.Length; i++)
		{
			int idx = maxLevelIdxs[i];
			if (idx == this.ListItem.Index)
			{
				UISprite[] bottomLines = this.BottomLines;
				for (int j = 0; j < bottomLines.Length; j++)
				{
					UISprite line = bottomLines[j];
					line.gameObject.SetActive(false);
				}
			}
		}
	}
}
