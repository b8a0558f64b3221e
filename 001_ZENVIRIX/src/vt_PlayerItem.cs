/*
 * Represents one owned item and derives its values from the static item tables. CreateItem and
 * CreateTutorialItem build an instance from an l_Item row. evolute moves an item to its evolution
 * row while keeping its stored qualities. calcWeaponAtk caches a weapon figure that WEAPON_DPS
 * reads. Static helpers filter a list by inventory tab and sum stack counts. Table-backed members
 * read l_Item, l_Weapon, l_SpecialOption or l_InvenFilter, so those tables must be loaded first.
 */
using UnityEngine;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using ZENVIRIX;

[Serializable]
[Table("vt_PlayerItem")]
public partial class vt_PlayerItem
{
    [SerializeField][ZENVIRIX.PacketSerializeField]private long itemUiid;
    [SerializeField][ZENVIRIX.PacketSerializeField]private int itemId;
    [SerializeField][ZENVIRIX.PacketSerializeField]private long playerId;
    [SerializeField][ZENVIRIX.PacketSerializeField]private int count;
    [SerializeField][ZENVIRIX.PacketSerializeField]private DateTime createDt;
    [SerializeField][ZENVIRIX.PacketSerializeField]private int rank;
    [SerializeField][ZENVIRIX.PacketSerializeField]private int elv;
    [SerializeField][ZENVIRIX.PacketSerializeField]private int exp;
    [SerializeField][ZENVIRIX.PacketSerializeField]private StatOption baseStatType;
    [SerializeField][ZENVIRIX.PacketSerializeField]private int baseStatValue;
    [SerializeField][ZENVIRIX.PacketSerializeField]private float baseStatQuality;
    [SerializeField][ZENVIRIX.PacketSerializeField]private int origBaseStatValue;
    [SerializeField][ZENVIRIX.PacketSerializeField]private StatOption normalOptionType;
    [SerializeField][ZENVIRIX.PacketSerializeField]private int normalOptionValue;
    [SerializeField][ZENVIRIX.PacketSerializeField]private float normalOptionQuality;
    [SerializeField][ZENVIRIX.PacketSerializeField]private int specialOption01;
    [SerializeField][ZENVIRIX.PacketSerializeField]private int specialOption02;
    [SerializeField][ZENVIRIX.PacketSerializeField]private int expireDt;
    [SerializeField][ZENVIRIX.PacketSerializeField]private bool isLocked;
    [SerializeField][ZENVIRIX.PacketSerializeField]private bool isNew;
    [SerializeField][ZENVIRIX.PacketSerializeField]private int quality;
    public  vt_PlayerItem()
    {
    }

	/// <summary>
	/// Set by calcWeaponAtk. It stays 0 until that call or for a non-weapon, and then WEAPON_DPS
	/// falls back to BaseStatValue.
	/// </summary>
	float _weaponDPS;
	[NotMapped][Newtonsoft.Json.JsonIgnore]public float WEAPON_DPS
	{
		get
		{ 
			if (_weaponDPS == 0)
				return BaseStatValue;
			else
				return _weaponDPS;
		}
	}

    float _arrowUpDown;
    [NotMapped] [Newtonsoft.Json.JsonIgnore]
    public l_Item Item
    {
        get
        {
            // Indexes DicTable directly, so an ItemId missing from l_Item.DicTable throws
            // KeyNotFoundException rather than returning null.
            return l_Item.DicTable[ItemId];
        }
    }

    public void calcWeaponAtk()
	{
		// Reset first so that a non-weapon, or an id with no l_Weapon row, leaves 0 and WEAPON_DPS
		// returns BaseStatValue.
		_weaponDPS = 0;
   		if( l_Item.DicTable[ ItemId ].MainCategory != ItemMainCategory.Weapon ) 	return;
  		l_Weapon w = l_Weapon.List.FirstOrDefault( x => x.Id == ItemId );

   		if( w == null ) 
    		return;

    	// Stat times magazine size, divided by one cycle: reload plus pulling plus one rapid
    	// interval between each pair of shots, scaled down by 1000. Example: BaseStatValue 100,
    	// MaxMAG 10, ReloadTime 2000, PullingTime 500 and RapidTime 100 give 1000 / ((2000 + 500 +
    	// 9 * 100) / 1000) = 1000 / 3.4, about 294.
    	_weaponDPS = BaseStatValue * w.MaxMAG / ( ( w.ReloadTime + w.PullingTime + ( w.MaxMAG - 1 ) * w.RapidTime ) / 1000f );
  	}

    /// <summary>
    /// Copies only the listed fields. PlayerId, Count, CreateDt, Exp, OrigBaseStatValue,
    /// SpecialOption02, ExpireDt and IsNew keep their defaults. _weaponDPS starts at 0, so the
    /// copy's WEAPON_DPS is BaseStatValue until calcWeaponAtk runs on it.
    /// </summary>
    public vt_PlayerItem CloneItem()
    {
        var item = new vt_PlayerItem
        {
            ItemUiid = this.ItemUiid,
            NormalOptionType = this.NormalOptionType,
            NormalOptionValue = this.NormalOptionValue,
            Quality = this.Quality,
            Rank = this.Rank,
            SpecialOption01 = this.SpecialOption01,
            BaseStatType = this.BaseStatType,
            BaseStatValue = this.BaseStatValue,
            ItemId = this.ItemId,
            Elv = this.Elv,
            IsLocked = this.IsLocked,
            BaseStatQuality = this.BaseStatQuality,
            NormalOptionQuality = this.NormalOptionQuality,
        };
        return item;
    }
    
    /// <summary>
    /// Key with column order 0 marks ItemUiid as the primary key in the DataAnnotations mapping.
    /// </summary>
    [Key]
    [Column(Order = 0)]
	public long ItemUiid
    {
        get {return this.itemUiid; }
        set { this.itemUiid = value; }
    }
    
    public int ItemId
    {
        get {return this.itemId; }
        set { this.itemId = value; }
    }
    public long PlayerId
    {
        get {return this.playerId; }
        set { this.playerId = value; }
    }
    
    public int Count
    {
        get {return this.count; }
        set { this.count = value; }
    }
    public DateTime CreateDt
    {
        get {return this.createDt; }
        set { this.createDt = value; }
    }

    public int Rank
    {
        get {return this.rank; }
        set { this.rank = value; }
    }
    
    public int Elv
    {
        get {return this.elv; }
        set { this.elv = value; }
    }

    public int Exp
    {
        get {return this.exp; }
        set { this.exp = value; }
    }
    
    public StatOption BaseStatType
    {
        get {return this.baseStatType; }
        set { this.baseStatType = value; }
    }
    
    public int BaseStatValue
    {
        get {return this.baseStatValue; }
        set { this.baseStatValue = value; }
    }
    
    public float BaseStatQuality
    {
        get {return this.baseStatQuality; }
        set { this.baseStatQuality = value; }
    }
    
    public int OrigBaseStatValue
    {
        get {return this.origBaseStatValue; }
        set { this.origBaseStatValue = value; }
    }

    public StatOption NormalOptionType
    {
        get {return this.normalOptionType; }
        set { this.normalOptionType = value; }
    }
    
    public int NormalOptionValue
    {
        get {return this.normalOptionValue; }
        set { this.normalOptionValue = value; }
    }
    
    public float NormalOptionQuality
    {
        get {return this.normalOptionQuality; }
        set { this.normalOptionQuality = value; }
    }
    
    public int SpecialOption01
    {
        get {return this.specialOption01; }
        set { this.specialOption01 = value; }
    }
    
    public int SpecialOption02
    {
        get {return this.specialOption02; }
        set { this.specialOption02 = value; }
    }
    
    public int ExpireDt
    {
        get {return this.expireDt; }
        set { this.expireDt = value; }
    }
    
    public bool IsLocked
    {
        get {return this.isLocked; }
        set { this.isLocked = value; }
    }

    public bool IsNew
    {
        get {return this.isNew; }
        set { this.isNew = value; }
    }

    public int Quality
    {
        get {return this.quality; }
        set { this.quality = value; }
    }
    
    /// <summary>
    /// Makes a fresh System.Random on each call. Pass a shared Random to the other overload when
    /// creating many items or when the roll must be repeatable.
    /// </summary>
    public static vt_PlayerItem CreateItem(long playerId, int itemId, int count = 1, bool isFirst = false)
    {
        return CreateItem(playerId, itemId, count, new System.Random(), isFirst);
    }

    public static vt_PlayerItem CreateItem(long playerId, int itemId, int count, System.Random random, bool isFirst = false)
    {
        // Id 0 returns null rather than throwing, so callers must handle a null item. An unknown
        // non-zero id throws Hwal2Exception with ItemDoesNotExist.
        if (itemId == 0) return null;
        var templateItem = l_Item.List.Find(e => e.Id == itemId);
        if (templateItem == null) throw new Hwal2Exception { ErrorCode = ContentsErrorCode.ItemDoesNotExist };
        // Random.Next excludes its upper bound, so min 10 and max 20 roll 10 to 19. Equal bounds
        // give min, and min above max throws ArgumentOutOfRangeException.
        int baseStatValue = random.Next(templateItem.BaseOptionValueMin, templateItem.BaseOptionValueMax);
        // Only the base stat is rolled. The normal and special options, Quality and
        // BaseStatQuality keep their defaults, and IsNew is false only when isFirst is set.
        var item = new vt_PlayerItem()
        {
            PlayerId = playerId,
            ItemId = templateItem.Id,
            Rank = templateItem.Rank,
            Count = count,
            Elv = 1,
            Exp = 0,
            CreateDt = System.DateTime.Now,
            BaseStatType = templateItem.BaseOptionType,
            BaseStatValue = baseStatValue,
            IsLocked = false,
            IsNew = !isFirst
        };

        return item;
    }

    /// <summary>
    /// Deterministic variant: it takes the minimum base and normal option values, copies both
    /// special options from the template, and fixes Quality at 1 and IsNew at true.
    /// </summary>
    public static vt_PlayerItem CreateTutorialItem(long playerId, int itemId, int count)
    {
        if (itemId == 0) return null;
        var templateItem = l_Item.List.Find(e => e.Id == itemId);
        if (templateItem == null) throw new Hwal2Exception { ErrorCode = ContentsErrorCode.ItemDoesNotExist };
        var item = new vt_PlayerItem()
        {
            PlayerId = playerId,
            ItemId = templateItem.Id,
            Rank = templateItem.Rank,
            Count = count,
            Elv = 1,
            Exp = 0,
            CreateDt = System.DateTime.Now,
            BaseStatType = templateItem.BaseOptionType,
            BaseStatValue = templateItem.BaseOptionValueMin,
            NormalOptionType = templateItem.NormalOptionType,
            NormalOptionValue = templateItem.NormalOptionValueMin,
            SpecialOption01 = templateItem.SpecialOption1,
            SpecialOption02 = templateItem.SpecialOption2,
            IsLocked = false,
            IsNew = true,
            Quality = 1
        };

        return item;
    }

    public void evolute()
    {
        // Item.EvolutionItemId must name an existing l_Item row, else evolitem is null and the
        // next line throws. Item is read here while ItemId still holds the old id; after the next
        // line Item resolves to the evolved row.
        l_Item evolitem = l_Item.List.FirstOrDefault(x => x.Id == Item.EvolutionItemId);
        // Below, the stored quality is applied to the new range. Min 100, max 200 and
        // BaseStatQuality 0.35 give (int)(100 * 0.35) + 100 = 135. A range whose max is not above
        // min takes min.
        ItemId = evolitem.Id;
        // 기본옵션 처리
        if( evolitem.BaseOptionValueMax > evolitem.BaseOptionValueMin )
            BaseStatValue = (int)((evolitem.BaseOptionValueMax - evolitem.BaseOptionValueMin) * BaseStatQuality) + evolitem.BaseOptionValueMin;
        else
            BaseStatValue = evolitem.BaseOptionValueMin;
        BaseStatType = evolitem.BaseOptionType;

        Rank = evolitem.Rank;

        // 추옵션 처리 (랭크따라 값 변경)
        if (NormalOptionType != StatOption.None)
        {
			// Only items that already carry a normal option are rescaled, the same way as the base
			// stat. Min 10, max 30 and NormalOptionQuality 0.5 give 20.
			if( evolitem.NormalOptionValueMax > evolitem.NormalOptionValueMin )
				NormalOptionValue = (int)((evolitem.NormalOptionValueMax - evolitem.NormalOptionValueMin) * NormalOptionQuality + evolitem.NormalOptionValueMin);
			else
				NormalOptionValue = evolitem.NormalOptionValueMin;

            NormalOptionType = evolitem.NormalOptionType;
        }

        l_SpecialOption option02 = null;
        l_SpecialOption currentOption = null;
        // 특수 옵션 처리
        if (SpecialOption01 != 0)
        {
            currentOption = l_SpecialOption.List.SingleOrDefault(x => x.Id == SpecialOption01);
            // Upgrades the first special option to the row with the same Category one Level
            // higher; if no such row exists the option stays. The current id must exist in
            // l_SpecialOption, and SingleOrDefault throws InvalidOperationException if more than
            // one row matches.
            option02 = l_SpecialOption.List.SingleOrDefault(x => x.Category == currentOption.Category && x.Level == currentOption.Level + 1);
            if (option02 != null)
                SpecialOption01 = option02.Id;
        }

        if (SpecialOption02 != 0)
        {
            currentOption = l_SpecialOption.List.SingleOrDefault(x => x.Id == SpecialOption02);
            // The same one-level upgrade for the second slot. A value of 0 skips the slot.
            option02 = l_SpecialOption.List.SingleOrDefault(x => x.Category == currentOption.Category && x.Level == currentOption.Level + 1);
            if (option02 != null)
                SpecialOption02 = option02.Id;
        }
    }

    /// <summary>
    /// Keeps, in input order, each item whose l_Item row matches a filter row with FilterType
    /// "Inven", FilterValue 1 and the given Maintab and Subtab. A row matches on MainCategory
    /// together with either Subcategory 0, which accepts any subcategory, or an equal SubCategory.
    /// Items with no l_Item row are dropped, and having no filter rows gives an empty list.
    /// </summary>
    public static List<vt_PlayerItem> InvenFilter(List<vt_PlayerItem> itemLsit, int mainTabIdx, int subTabIdx)
    {
        l_Item lookItem;

        List<l_InvenFilter> filterList = l_InvenFilter.List.FindAll(x => x.FilterType == "Inven" && x.FilterValue == 1 && x.Maintab == mainTabIdx && x.Subtab == subTabIdx);
        List<vt_PlayerItem> retInven = new List<vt_PlayerItem>();
        List<l_InvenFilter> tmpList = new List<l_InvenFilter>();
        for (int i = 0; i < itemLsit.Count; i++)
        {
            lookItem = l_Item.List.Find(x => x.Id == itemLsit[i].ItemId);
            if (lookItem == null)
                continue;

            tmpList = filterList.FindAll(x => x.Maincategory == lookItem.MainCategory);
            if (tmpList.Find(x => x.Subcategory == 0 || x.Subcategory == lookItem.SubCategory) != null)
            {
                retInven.Add(itemLsit[i]);
            }
        }

        return retInven;
    }

    /// <summary>
    /// Sums Count over every stack with that id, so stacks of 5 and 3 give 8. No match gives 0.
    /// </summary>
    public static int GetItemCount(int itemID, List<vt_PlayerItem> items)
    {
        int cnt = 0;
        List<vt_PlayerItem> findItem = items.FindAll(x => x.ItemId == itemID);
        for (int i = 0; i < findItem.Count; i++)
        {
            cnt += findItem[i].Count;
        }

        return cnt;
    }

    public static void CheckInventory(List<vt_PlayerItem> items, int invenTabSizeOrder)
    {
    }

    /// <summary>
    /// Returns zero, one or two options, slot one first. An id with no l_SpecialOption row is left
    /// out.
    /// </summary>
    public List<l_SpecialOption> getSpecialOptions()
    {
        List<l_SpecialOption> lso = new List<l_SpecialOption>();
        l_SpecialOption optionOne = l_SpecialOption.List.Find(x => x.Id == SpecialOption01);
        l_SpecialOption optionTwo = l_SpecialOption.List.Find(x => x.Id == SpecialOption02);
        if (optionOne != null)
            lso.Add(optionOne);

        if (optionTwo != null)
            lso.Add(optionTwo);

        return lso;
    }
}
