/*
 * Shows the selected guild member's guild buff icon and, for an enchanted buff, a countdown. Awake
 * clears the visuals and Start looks up the icon through l_GuildBuff and l_Buff. Start also sets a
 * deadline when the guild's enchant buff matches the member's buff type and level. Update then
 * redraws mm:ss every frame until the deadline passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UIHelp;

public class BuffIconItem_Guild : MonoBehaviour
{
	public UITexture	 IconTexture;
	public GameObject TimeObj;
	public UILabel RemainTime;

	private double enchantTime;
	/// <summary>
	/// The field holds an absolute deadline in RealTime seconds. Setting 90 at time 10 stores 100;
	/// reading it at time 40 returns 60.
	/// </summary>
	private double EnchantTime { get { return (enchantTime - RealTime.time); } set { enchantTime = value + RealTime.time; } }
	private bool IsEnchantItem = false;

	void Awake()
	{
		IconTexture.mainTexture = null;
		RemainTime.text = String.Empty;
		TimeObj.SetActive(false);						
	}

	void Start()
	{        

		vt_Guild selectGuild = Cache.Me.GetSelectedGuildInfo();
		vt_GuildMember selectMem = Cache.Me.GetSelectedGuildMemberInfo();

		if (selectGuild == null || selectMem == null)
			return;


		var guildBuff = l_GuildBuff.List.FirstOrDefault(x => x.GuildBuffType == selectMem.BuffType && x.GuildBuffLevel == selectMem.BuffLevel);
		if (guildBuff != null)
		{
			var buff = l_Buff.List.Find(x => x.Id == guildBuff.GuildBuffFunction1);
			if (buff != null)
			{
				IconTexture.mainTexture = ResourceLoader.LoadType<Texture2D>(buff.Icon, "image.assetbundle");
			}

			// When the buff is enchanted, the icon from GuildBuffFunction2 replaces the one from
			// GuildBuffFunction1.
			if (Cache.Me.IsGuildEnchantBuff(guildBuff.GuildBuffType, guildBuff.GuildBuffLevel))
			{
				buff = l_Buff.List.Find(x => x.Id == guildBuff.GuildBuffFunction2);
				if (buff != null)
				{
					IconTexture.mainTexture = ResourceLoader.LoadType<Texture2D>(buff.Icon, "image.assetbundle");
				}
			}
		}

		if (selectGuild.EnchantBuffType == selectMem.BuffType && selectGuild.EnchantBuffLevel == selectMem.BuffLevel)
		{
			TimeObj.SetActive(true);
			var leftTime = selectGuild.EnchantBuffExpirationTime.Subtract(UIHelper.GetNowServerTime());

			// Only whole seconds count, so less than one second left is treated as already
			// expired.
			if ((int)leftTime.TotalSeconds > 0)
			{
				EnchantTime = leftTime.TotalSeconds;
				IsEnchantItem = true;
			}
			else
			{
				IsEnchantItem = false;
			}

		}
		else
		{
			IsEnchantItem = false;
		}

	}

	void Update()
	{
		if (IsEnchantItem)
		{
			if (EnchantTime > 0)
			{
				// For example, 125.7 seconds gives minute 2 and second 5, shown as "02:05".
				int minute = (int)(EnchantTime / 60f);
				int second = (int)(EnchantTime - (minute * 60f));

				RemainTime.text = String.Format("{0:00}:{1:00}", minute, second);
			}
			else
			{
				IsEnchantItem = false;
				TimeObj.SetActive(false);
				RemainTime.text = String.Empty;
				// Setting 0 stores the current time as the deadline, so later reads are about zero
				// or below.
				EnchantTime = 0;
			}
		}
		else
		{
			TimeObj.SetActive(false);
			RemainTime.text = String.Empty;
			EnchantTime = 0;
		}
	}

}
