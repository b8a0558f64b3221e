/*
 * Works out which buff items the selected player takes into PVE. It joins the static item, buff
 * and product tables with two per-slot settings kept in PlayerPrefs. Each setting is keyed by
 * account id, the selected player's body type and a slot index, so each account and body type
 * keeps its own choices. GetUseItemList returns the stored item of each ticked slot.
 * GetUseItemPrice charges the product price only when the player owns none of that item.
 */
using UnityEngine;

namespace ActionItemHelp
{
    public class ActionItemHelper : MonoBehaviour
    {
        private const int True = 1;
        private const int False = 0;

        #region Item
        public static l_Item GetItemData(int id)
        {
            l_Item data = l_Item.List.Find(x => x.Id == id);

            return data;
        }


        /// <summary>
        /// The buff is found through the item's SkillId1, not the item id itself; the result is
        /// null when either lookup fails.
        /// </summary>
        public static l_Buff GetBuffData(int id)
        {
            l_Buff data = null;
            l_Item item = GetItemData(id);
            if (item != null)
            {
                data = l_Buff.List.Find(x => x.Id == item.SkillId1);
            }
            return data;
        }


        public static int GetUseItemID(int index)
        {
            BodyType bodyType = Cache.Me.SelectedPlayer.BodyType;
            // Example: account 42 and slot 1 give "42PVEUseItemID" followed by the body type and
            // "1". SetUseItem builds the same key, so both formats must change together.
            string key = string.Format("{0}PVEUseItemID{1}{2}", Cache.Me.Account.AccountId, bodyType, index);


            int id = 0;
            if (PlayerPrefs.HasKey(key))
            {
                id = PlayerPrefs.GetInt(key);
                id = CheckGetUseID(id);
            }
            else
            {
                // The first read of a slot stores 0, so an unset slot reads as item 0.
                PlayerPrefs.SetInt(key, id);
            }
            return id;
        }


        /// <summary>
        /// Returns the id only if the item exists, is in the Buff subcategory and has a Buff
        /// product; otherwise it returns 0, so a saved id that fails any check reads as an empty
        /// slot.
        /// </summary>
        private static int CheckGetUseID(int itemID)
        {
            int id = 0;
            var item = l_Item.List.Find(x => x.Id == itemID);
            if (item != null && item.SubCategory == ItemSubCategory.Buff)
            {
                var product = l_Product.List.Find(x => x.ItemId == itemID && x.ProductType == ProductType.Buff);
                if (product != null)
                    id = itemID;
            }
            return id;
        }


        public static void SetUseItem(int index, int itemID)
        {
            BodyType bodyType = Cache.Me.SelectedPlayer.BodyType;
            string key = string.Format("{0}PVEUseItemID{1}{2}", Cache.Me.Account.AccountId, bodyType, index);
            // The given id is saved whether or not the key already exists.
            if (PlayerPrefs.HasKey(key))
            {
                PlayerPrefs.SetInt(key, itemID);
            }
            else
            {
                PlayerPrefs.SetInt(key, itemID);
            }
        }


        public static bool GetSelectItem(int index)
        {
            bool select = false;
            BodyType bodyType = Cache.Me.SelectedPlayer.BodyType;
            string key = string.Format("{0}PVEUseSelect{1}{2}", Cache.Me.Account.AccountId, bodyType, index);
            if (PlayerPrefs.HasKey(key))
            {
                int value = PlayerPrefs.GetInt(key);
                // Any stored value other than 0 counts as ticked; a missing key is created as
                // unticked.
                select = value == False ? false : true;
            }
            else
            {
                PlayerPrefs.SetInt(key, False);
            }
            return select;
        }


        public static void SetSelectItem(int index, bool active)
        {
            BodyType bodyType = Cache.Me.SelectedPlayer.BodyType;
            string key = string.Format("{0}PVEUseSelect{1}{2}", Cache.Me.Account.AccountId, bodyType, index);

            int wright = active ? True : False;
            PlayerPrefs.SetInt(key, wright);
        }


        public static int GetUseItemPrice(int index)
        {
            int price = 0;
            int itemID = GetUseItemID(index);
            // Example: owning 2 of the item gives price 0; owning none gives the product's
            // MoneyAmount, or 0 when there is no product.
            if (GetUseItemFreeCount(itemID) <= 0)
            {
                l_Product product = GetProductData(itemID);
                if (product != null)
                {
                    price = product.MoneyAmount;
                }
            }

            return price;
        }
       
        public static l_Product GetProductData(int itemID)
        {
            l_Product data = null;
            l_Item item = l_Item.List.Find(x => x.Id == itemID);
            if (item != null)
            {
                data = l_Product.List.Find(x => x.ItemId == itemID && x.ProductType == ProductType.Buff);
            }
            return data;
        }
        #endregion

        #region PVE 관련 함수
        public static System.Collections.Generic.List<int> GetUseItemList()
        {
            System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();

            // Only slots 0 and 1 are read; a ticked slot whose saved item failed the check adds 0
            // to the list.
            for (int i = 0; i < 2; ++i)
            {
                if (GetSelectItem(i))
                {
                    int itemID = GetUseItemID(i);
                    list.Add(itemID);
                }
            }
            return list;
        }


        public static int GetUseItemFreeCount(int itemId)
        {
            int count = 0;

            // Sums Count over every owned stack with this id, e.g. stacks of 3 and 2 give 5.
            var playerItems = Cache.Me.ListPlayerItem.FindAll(x => x.Item.Id == itemId);
            if (playerItems != null)
            {
                for (int i = 0; i < playerItems.Count; ++i)
                {
                    count += playerItems[i].Count;
                }
            }

            return count;
        }
        #endregion
    }
}
