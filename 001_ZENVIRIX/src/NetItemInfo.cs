using System;
using System.Collections.Generic;
using UnityEngine;

    public class NetItemInfo
    {
        public long itemuiid; //아이템의 uniqueId
        public int itemid;//아이템의 고유 번호
        public int count; //수량

		/// <summary>
		/// Returns None for any category pair not listed below, including every Etc item except
		/// Buff.
		/// </summary>
		public static EquipSlotType GetSlotType( ItemMainCategory mainCategory, ItemSubCategory subCategory )
		{
			// 장착부위를 찾아낸다.
			switch( mainCategory )
			{
				case ItemMainCategory.Weapon:
					return EquipSlotType.Weapon;
				case ItemMainCategory.Etc:
					switch( subCategory )
					{
						case ItemSubCategory.Buff:
							return EquipSlotType.BattleBuff;
					}
					break;
				case ItemMainCategory.Costume:
					switch( subCategory )
					{
						// Hair and Arm map to costume slots here. Under Armor they map to Helmet
						// and Arms.
						case ItemSubCategory.Hair:
							return EquipSlotType.CostumeHelmet;
						case ItemSubCategory.Top:
							return EquipSlotType.CostumeChest;
						case ItemSubCategory.Arm:
							return EquipSlotType.CostumeArms;
						case ItemSubCategory.Bottom:
							return EquipSlotType.CostumeBoots;
					}
					break;
				case ItemMainCategory.Vehicle:
					switch( subCategory )
					{
						// All five mount kinds share the single Vehicle slot.
						case ItemSubCategory.Horse:
						case ItemSubCategory.Wolf:
						case ItemSubCategory.Tiger:
						case ItemSubCategory.Bear:
						case ItemSubCategory.Buffalo:
							return EquipSlotType.Vehicle;
					}
					break;
				case ItemMainCategory.Armor:
					switch( subCategory )
					{
						case ItemSubCategory.Helmet:
						case ItemSubCategory.Hair:
							return EquipSlotType.Helmet;
						case ItemSubCategory.Arm:
						case ItemSubCategory.Vambrace:
							return EquipSlotType.Arms;
						case ItemSubCategory.Chest:
							return EquipSlotType.Chest;
						case ItemSubCategory.Boots:
							return EquipSlotType.Boots;
						case ItemSubCategory.Accessory:
							return EquipSlotType.Accessory;
					}
					break;
			}


			return EquipSlotType.None;
		}
    }



    public class NetItemInfoSimple: NetItemInfo
    {
		public Byte rank;
		public Byte elv;
		public UInt16 exp;

        public NetItemInfoSimple()
        {
        }

        /// <summary>
        /// Copies only the simple fields. Expiry, gold, flags and stat lists are not carried over.
        /// </summary>
        public NetItemInfoSimple(NetItemInfoDetail _NetItemInfoDetail)
        {
            itemid = _NetItemInfoDetail.itemid;
            itemuiid = _NetItemInfoDetail.itemuiid;
            count = _NetItemInfoDetail.count;
            elv = _NetItemInfoDetail.elv;
            exp = _NetItemInfoDetail.exp;
            rank = _NetItemInfoDetail.rank;
        }

        /// <summary>
        /// An overload, not an override. With a NetItemInfoDetail argument the derived Copy is
        /// chosen, and that one also copies the detail fields.
        /// </summary>
        public void Copy(NetItemInfoSimple _NetItemInfoDetail)
        {
            itemid = _NetItemInfoDetail.itemid;
            itemuiid = _NetItemInfoDetail.itemuiid;
            count = _NetItemInfoDetail.count;
            elv = _NetItemInfoDetail.elv;
            exp = _NetItemInfoDetail.exp;
            rank = _NetItemInfoDetail.rank;
        }
    }
    

    /*
     * @brief 아이템 상세 정보
     */
    public class NetItemInfoDetail : NetItemInfoSimple
    {
        
        public DateTime expiredt; //만료 시간 (만료됬을시 DateTime의 값 값이 빈값으로 옴)
        public Int32 sell_gold; //판매시 획득하는 골드
        public ItemFlag item_flag; //인챈 실패허락 플레그 1비트 
        public short base_stat_percent; //기본 스텟율 
        public List<ItemStatInfo> base_stat = new List<ItemStatInfo>(); //기본 스텟
		public List<ItemStatInfo> rank_stat = new List<ItemStatInfo>(); //랭크에서 올린 기본 스텟
        public List<ItemStatInfo> innate_stat = new List<ItemStatInfo>(); //명월의 옵션
        public List<ItemGemInfo> gem = new List<ItemGemInfo>(); //젬 (5슬롯)

        public NetItemInfoDetail()
        {

        }

        /// <summary>
        /// Deep copy: every stat and gem entry is a new object, so later edits to either item do
        /// not affect the other. The source lists must not be null.
        /// </summary>
        public NetItemInfoDetail(NetItemInfoDetail target)
        {
            base_stat_percent = target.base_stat_percent;
            count = target.count;
            elv = target.elv;
            exp = target.exp;
            expiredt = target.expiredt;
            item_flag = target.item_flag;
            itemid = target.itemid;
            itemuiid = target.itemuiid;
            rank = target.rank;
            sell_gold = target.sell_gold;

            base_stat = new List<ItemStatInfo>();
            foreach (var item in target.base_stat)
            {
                base_stat.Add(new ItemStatInfo()
                    {
                        idx = item.idx,
                        val = item.val
                    });
            }

            gem = new List<ItemGemInfo>();
            foreach (var item in target.gem)
            {
                gem.Add(new ItemGemInfo()
                {
                    idx = item.idx,
                    val = item.val
                });
            }

            innate_stat = new List<ItemStatInfo>();
            foreach (var item in target.innate_stat)
            {
                innate_stat.Add(new ItemStatInfo()
                {
                    idx = item.idx,
                    val = item.val
                });
            }

            rank_stat = new List<ItemStatInfo>();
            foreach (var item in target.rank_stat)
            {
                rank_stat.Add(new ItemStatInfo()
                {
                    idx = item.idx,
                    val = item.val
                });
            }


        }

        public override string ToString()
        {
            return base.ToString();
        }

        /// <summary>
        /// Replaces all four lists with new ones rather than clearing them. Any list reference held
        /// from before keeps the old entries.
        /// </summary>
        public void Copy(NetItemInfoDetail target)
        {
            base_stat_percent = target.base_stat_percent;
            count = target.count;
            elv = target.elv;
            exp = target.exp;
            expiredt = target.expiredt;
            item_flag = target.item_flag;
            itemid = target.itemid;
            itemuiid = target.itemuiid;
            rank = target.rank;
            sell_gold = target.sell_gold;

            base_stat = new List<ItemStatInfo>();
            foreach (var item in target.base_stat)
            {
                base_stat.Add(new ItemStatInfo()
                {
                    idx = item.idx,
                    val = item.val
                });
            }

            gem = new List<ItemGemInfo>();
            foreach (var item in target.gem)
            {
                gem.Add(new ItemGemInfo()
                {
                    idx = item.idx,
                    val = item.val
                });
            }

            innate_stat = new List<ItemStatInfo>();
            foreach (var item in target.innate_stat)
            {
                innate_stat.Add(new ItemStatInfo()
                {
                    idx = item.idx,
                    val = item.val
                });
            }

            rank_stat = new List<ItemStatInfo>();
            foreach (var item in target.rank_stat)
            {
                rank_stat.Add(new ItemStatInfo()
                {
                    idx = item.idx,
                    val = item.val
                });
            }
        }
    }


    /// <summary>
    /// Carries no itemuiid and no item_flag. The converted detail therefore leaves both at their
    /// defaults.
    /// </summary>
    public class NewItemInfoDetail
    {
        public int itemid; //아이템의 고유 번호
        public int count; //수량

        public Byte rank;
        public Byte elv;
        public UInt16 exp;

        public DateTime expiredt; //만료 시간 (만료됬을시 DateTime의 값 값이 빈값으로 옴)
        public Int32 sell_gold; //판매시 획득하는 골드
        public Int16 base_stat_percent; //기본 스텟율 
        public List<ItemStatInfo> base_stat = new List<ItemStatInfo>(); //기본 스텟
		public List<ItemStatInfo> rank_stat = new List<ItemStatInfo>(); //기본 스텟
        public List<ItemStatInfo> innate_stat = new List<ItemStatInfo>(); //명월의 옵션
        public List<ItemGemInfo> gem = new List<ItemGemInfo>(); //젬 (5슬롯)

        /// <summary>
        /// The lists are assigned by reference, not copied. Changing a stat or gem list on either
        /// object changes it on both.
        /// </summary>
        public NetItemInfoDetail ToEmptyNetItemInfoDetail()
        {
            NetItemInfoDetail newDetail = new NetItemInfoDetail()
            {
                itemid = this.itemid,
                count = this.count,

                rank = this.rank,
                elv = this.elv,
                exp = this.exp,

                expiredt = this.expiredt,
                base_stat = this.base_stat,
                base_stat_percent = this.base_stat_percent,
                innate_stat = this.innate_stat,
                gem = this.gem,
                rank_stat = this.rank_stat,
                sell_gold = this.sell_gold
            };

            return newDetail;

        }
    
    }

    public class ItemStatInfo
    {
        public Int16 idx; //인덱스 (고유 옵션 Id)
        public Int32 val; //값

        public ItemStatInfo() { }

        public ItemStatInfo(ItemStatInfo src)
        {
            this.idx = src.idx;
            this.val = src.val;
        }

        /// <summary>
        /// Returns only the value. The option index is not part of the text.
        /// </summary>
        public string ItemStatInfoToString()
        {
            return val.ToString();
        }
    }

    public class ItemGemInfo
    {
        public Int16 idx; //인덱스 (고유 옵션 Id)
        public Int32 val; //값
    }
