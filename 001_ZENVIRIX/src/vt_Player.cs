/*
 * Defines the persisted and network-serialized record for one player character, plus static
 * helpers that build and update it. Each private field carries both Unity's SerializeField and
 * PacketSerializeField, and each public property is a plain pass-through, so the same object
 * serves as database row, Unity-serialized data and packet payload. CreatePlayer builds a fresh
 * level-1 record from l_SystemVariable data. ProcessForExp advances Exp and Level against the
 * per-level l_Character rows. The checkNationalAthlete overloads read bit flags from a supplied
 * int.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine;
using ZENVIRIX;

/// <summary>
/// Maps the class to the vt_Player table through the data-annotation TableAttribute;
/// System.Serializable lets Unity serialize the fields below.
/// </summary>
[TableAttribute("vt_Player")]
[System.Serializable]
public class vt_Player   
{
	[SerializeField, PacketSerializeField]
	private long playerId;

	[SerializeField, PacketSerializeField]
	private long accountId;                        

	[SerializeField, PacketSerializeField]
	private string playerName;

	[SerializeField, PacketSerializeField]
    private BodyType bodyType;

	[SerializeField, PacketSerializeField]
	private int level;            

	[SerializeField, PacketSerializeField]
	private int exp;                    
  
	[SerializeField, PacketSerializeField]
	private long gold;

	[SerializeField, PacketSerializeField]
	private int freeMarketPoint;

	[SerializeField, PacketSerializeField]
    private int arenaToken1;

	[SerializeField, PacketSerializeField]
	private int statPoint;

	[SerializeField, PacketSerializeField]
	private int purchasedStatPoint;

	[SerializeField, PacketSerializeField]
	private DateTime createDt;

	[SerializeField, PacketSerializeField]
	private DateTime lastLoginDt;

	[SerializeField, PacketSerializeField]
	private int face;

	[SerializeField, PacketSerializeField]
    private int hair;

	[SerializeField, PacketSerializeField]
	private bool showHelmetCostume;

	[SerializeField, PacketSerializeField]
	private bool showChestCostume;

	[SerializeField, PacketSerializeField]
	private bool showArmsCostume;

	[SerializeField, PacketSerializeField]
	private bool showBootsCostume;

	[SerializeField, PacketSerializeField]
	private int arenaRank;

	[SerializeField, PacketSerializeField]
    private int topArenaRank;

	[SerializeField, PacketSerializeField]
	private int inventory;

	[SerializeField, PacketSerializeField]
	private int totalSkillPages;

	[SerializeField, PacketSerializeField]
	private int currentSkillPages;

	[SerializeField, PacketSerializeField]
	private int goldenArrow;

	[SerializeField, PacketSerializeField]
	private int profileImage;

	[SerializeField, PacketSerializeField]
	private bool rejectFriendlyMatch;

	[SerializeField, PacketSerializeField]
	private int eventCoin;

	[SerializeField, PacketSerializeField]
	private int nationalAthlete;

	[SerializeField, PacketSerializeField]
	private int stealCount;

	[SerializeField, PacketSerializeField]
	private long guildCoin;

	[SerializeField, PacketSerializeField]
	private DateTime lastLevelupDt;
	
	#region Getter/Setter

	/// <summary>
	/// PlayerId is the only key. Unlike the keys in the other tables it has no
	/// DatabaseGeneratedOption.None, so under Entity Framework's convention a single integer key is
	/// generated by the store. This matches CreatePlayer leaving it at 0.
	/// </summary>
	[Key]     
	[System.ComponentModel.DataAnnotations.Schema.Column(Order=0)]
	public long PlayerId                          { get { return playerId;             } set { playerId = value;            } }
	public long AccountId                        { get { return accountId;                    } set { accountId = value;                   } }
	public string PlayerName            { get { return playerName;                } set { playerName = value;               } }
	public BodyType BodyType   { get { return bodyType;          } set { bodyType = value;         } }
	public int Level                        { get { return level;                } set { level = value;               } }
	public int Exp                          { get { return exp;                    } set { exp = value;                 } }
	public long Gold                        { get { return gold;                           } set { gold = value;                          } }
	public int FreeMarketPoint            { get { return freeMarketPoint;                } set { freeMarketPoint = value;               } }
    public int ArenaToken1     { get { return arenaToken1;          } set { arenaToken1 = value;      } }
	public int StatPoint                  { get { return statPoint;                    } set { statPoint = value;                   } }
	public int PurchasedStatPoint          { get { return purchasedStatPoint;                } set { purchasedStatPoint = value;               } }
	public DateTime CreateDt                { get { return createDt;                } set { createDt = value;               } }
	public DateTime LastLoginDt            { get { return lastLoginDt;                   } set { lastLoginDt = value;                  } }
	public int Face                      { get { return face;                } set { face = value;               } }
	public int Hair                        { get { return hair;                    } set { hair = value;                   } }
	public bool ShowHelmetCostume         { get { return showHelmetCostume;                } set { showHelmetCostume = value;               } }
	public bool ShowChestCostume           { get { return showChestCostume;             } set { showChestCostume = value;              } }
	public bool ShowArmsCostume           { get { return showArmsCostume;                } set { showArmsCostume = value;               } }
	public bool ShowBootsCostume           { get { return showBootsCostume;                } set { showBootsCostume = value;               } }
	public int ArenaRank                { get { return arenaRank;                } set { arenaRank = value;               } }
	public int TopArenaRank       { get { return topArenaRank;    } set { topArenaRank = value; } }
	public int Inventory                { get { return inventory;                } set { inventory = value;               } }
	public int TotalSkillPages      { get { return totalSkillPages;    } set { totalSkillPages = value; } }
    public int CurrentSkillPages   { get { return currentSkillPages;          } set { currentSkillPages = value;    } }
	public int GoldenArrow                { get { return goldenArrow;                   } set { goldenArrow = value;                  } }
	public int ProfileImage              { get { return profileImage;              } set { profileImage = value;              } }
	public bool RejectFriendlyMatch    { get { return rejectFriendlyMatch; } set { rejectFriendlyMatch = value; } }
	public int EventCoin              { get { return eventCoin;                } set { eventCoin = value;               } }
    public int NationalAthlete { get { return nationalAthlete; } set { nationalAthlete = value; } }
    public int StealCount   { get { return stealCount; } set { stealCount = value; } }
    public long GuildCoin      { get { return guildCoin;      } set { guildCoin = value;     } }
    public DateTime LastLevelupDt { get { return lastLevelupDt; } set { lastLevelupDt = value; } }
    #endregion
	
	/// <summary>
	/// Builds an unsaved player for accountId; PlayerId and every field not listed stay at their
	/// type defaults (0, false, null). Level starts at 1 with StatPoint 1 and all four costume
	/// flags visible, and both CreateDt and LastLoginDt come from local DateTime.Now.
	/// </summary>
	public static vt_Player CreatePlayer( long accountId, string characterName, BodyType bodyType )
    {
        vt_Player tvt_Player = new vt_Player 
		{ 
			AccountId = accountId                   ,
            BodyType = bodyType,
			Exp = 0                                 ,
			Level = 1                               ,
			FreeMarketPoint = 0                     ,
			StatPoint = 1                           ,
            ArenaToken1 = 0,
			CreateDt = DateTime.Now                 ,
			LastLoginDt = DateTime.Now              ,
			PlayerName = characterName              ,
            ShowArmsCostume = true                  ,
            ShowBootsCostume = true                 ,
            ShowChestCostume = true                 ,
			ShowHelmetCostume  = true               
		};

        // Starting gold comes from the Data text of the l_SystemVariable row with Id 69. If no
        // such row exists, Find returns null and the next line throws NullReferenceException. Text
        // that is not a valid int makes int.Parse throw, and values beyond int range cannot be
        // used even though Gold is a long.
        l_SystemVariable tl_SystemVariable = l_SystemVariable.List.Find(e => e.Id == 69);
        tvt_Player.Gold = int.Parse(tl_SystemVariable.Data);

        // Chapter
        l_Character tl_Character = l_Character.List.Find(e => e.Level == 1);

        //Face
        tvt_Player.Face = l_SystemVariable.GetBasicFace(bodyType);
		//Hair
        tvt_Player.Hair = l_SystemVariable.GetBasicHair(bodyType);

        // The returned object also has Face and Hair set from the bodyType-specific defaults;
        // nothing here stores it, so it has no PlayerId yet.
        return tvt_Player;
    }

    /// <summary>
    /// 경험치를 획득시키고 경험치가 충분하면 레벨을 증가시킨다.
    /// </summary>
    /// <param name="player"></param>
    /// <param name="acquiredExp"></param>
    public static vt_Player ProcessForExp(vt_Player player, int acquiredExp)
    {
        // Looks up the l_Character row for the current level; its NeedExp is the Exp required to
        // leave that level. A missing row throws Hwal2Exception before Exp is touched.
        l_Character lCurrentCharacter = l_Character.List.Find(e => e.Level == player.Level);
        if (lCurrentCharacter == null)
        {
            throw new Hwal2Exception()
            {
                ErrorCode = ContentsErrorCode.UndefinedException,
                Why = string.Format("Can't Find l_Character Data by level : {0}", player.Level)
            };
        }

        // acquiredExp is added without checks; a negative value lowers Exp but never lowers Level.
        player.Exp += acquiredExp;

        // Loops so one large gain can cross several levels, carrying the remainder each time.
        // Example with NeedExp 100 at level 1 and 200 at level 2: Exp 50 plus 300 gives 350, which
        // becomes level 2 with 250, then level 3 with 50, and the loop stops when level 3's
        // NeedExp exceeds 50.
        while (lCurrentCharacter.NeedExp <= player.Exp)
        {
            player.Level++;

            // Subtracts the NeedExp of the level just left, because lCurrentCharacter is reloaded
            // only on the next line.
            player.Exp -= lCurrentCharacter.NeedExp;

            lCurrentCharacter = l_Character.List.Find(e => e.Level == player.Level);

            // Reaching a level with no l_Character row throws. By then Level and Exp on the passed
            // object have already changed, since the method mutates and returns the same instance.
            if (lCurrentCharacter == null)
            {
                throw new Hwal2Exception()
                {
                    ErrorCode = ContentsErrorCode.UndefinedException,
                    Why = string.Format("Can't Find l_Character Data by level : {0}", player.Level)
                };
            }
        }
        
        return player;
    }

    /// <summary>
    /// Tests the weapon-specific bit of iValue: ShortBow 2, CompositeBow 4, LongBow 8, Crossbow 16,
    /// RepeatCrossbow 32, HandCrossbow 64. For iValue 10 (8|2), ShortBow and LongBow give true and
    /// CompositeBow gives false; any other subcategory returns false.
    /// </summary>
    public static bool checkNationalAthlete(ItemSubCategory a_iscWeapon, int iValue)
    {
        switch (a_iscWeapon)
        {
            case ItemSubCategory.ShortBow: return ((iValue & 2) == 0) ? false : true;
            case ItemSubCategory.CompositeBow: return ((iValue & 4) == 0) ? false : true;
            case ItemSubCategory.LongBow: return ((iValue & 8) == 0) ? false : true;
            case ItemSubCategory.Crossbow: return ((iValue & 16) == 0) ? false : true;
            case ItemSubCategory.RepeatCrossbow: return ((iValue & 32) == 0) ? false : true;
            case ItemSubCategory.HandCrossbow: return ((iValue & 64) == 0) ? false : true;
        }

        return false;
    }

    /// <summary>
    /// Tests only bit 1 of iValue, which is separate from the weapon bits, so an iValue of 2 alone
    /// returns false here.
    /// </summary>
    public static bool checkNationalAthlete(int iValue)
    {
        return ((iValue & 1) == 0) ? false : true;
    }
}
