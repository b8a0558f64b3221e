/*
 * Shows a row of consumable item slots in battle and turns taps into item-use requests. Start
 * subscribes each slot's cooldown-end and click events. UpdateItemList fills the slots from the
 * player's item list, loading icons, cooldowns and skill hit effects. A tap forwards the slot's
 * server slot id to BattleUIManager and greys out and disables the slot until UpdateItemData
 * reports a new count. SetRevival and both SetItemSlotOn overloads enable or disable the slots
 * holding items 20007 and 20008 by comparing a target health or shield with the local player's
 * current value.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;


public class UIFoodSlot : MonoBehaviour {
    /// <summary>
    /// One slot's widgets plus its data. slotIndex holds the server slot id, which can differ from
    /// the slot's position in itemSlots.
    /// </summary>
    [Serializable]
    public class ItemSlot {
        public GameObject slotObejct;
        public UITexture icon;
        public GameObject bg;
        public GameObject CoolEndEffect;
        public UILabel counLabel;        
        public UICoolTime coolTime;
        public GameObject cantuseitem;
        public int slotIndex { get; set; }
        public int itemID { get; set; }
        public int itemCount { get; set; }
    }

    public ItemSlot[] itemSlots;

    void Start() {
        for ( int i = 0; i < itemSlots.Length; i++ ) {
            itemSlots[i].coolTime.OnCoolTimeEnd += CoolTimeEndCallback;
            itemSlots[i].cantuseitem.SetActive( false );
            itemSlots[i].CoolEndEffect.SetActive( false );
            UIEventListener.Get( itemSlots[i].slotObejct ).onClick += ClickEvent;
        }
    }

    public void CoolTimeEndCallback(int slotindex) {
    }

    /// <summary>
    /// Taps are ignored while the battle tutorial is running.
    /// </summary>
    void ClickEvent( GameObject go, object param ) {
        if ( true == Singleton<BattleTutorial>.Instance.TutorialStart ) {
            return;
        }
        
        for ( int i = 0; i < itemSlots.Length; i++ )
        {
            if (itemSlots[i].slotObejct == go)
            {
                // Empty slots (id 0) and used-up slots (count below 1) swallow the tap.
                if (itemSlots[i].itemID == 0)
                    return;

                if (itemSlots[i].itemCount < 1)
                    return;

                // The server slot id is sent, not the array position, and nothing is sent if no
                // handler is registered.
                if (Singleton<BattleUIManager>.I.OnTouchItemSlot != null)
                    Singleton<BattleUIManager>.I.OnTouchItemSlot(itemSlots[i].slotIndex);
                // The label shows the current count unchanged, since the new count comes later
                // through UpdateItemData.
                itemSlots[i].counLabel.text = itemSlots[i].itemCount.ToString();
                // Grey tint at 50/255 plus a disabled collider blocks a second tap until
                // UpdateItemData turns the collider back on.
                itemSlots[i].icon.color = new Color(50.0f / 255.0f, 50.0f / 255.0f, 50.0f / 255.0f);
                itemSlots[i].slotObejct.GetComponent<BoxCollider>().enabled = false;
            }
        }
    }

    /// <summary>
    /// A null list clears every slot. Otherwise slots are filled in list order and any slots left
    /// over are cleared.
    /// </summary>
    public void UpdateItemList(List<c_BattlePlayerItem> itemList) {
        if ( null == itemList ) {
            for ( int j = 0; j < itemSlots.Length; j++ ) {
                itemSlots[j].icon.gameObject.SetActive( false);
                itemSlots[j].itemCount = 0;
                itemSlots[j].itemID = 0;
                itemSlots[j].counLabel.text = string.Empty;
            }
            return;
        }

        // Extra items are dropped: 5 items and 4 slots fill only the first 4.
        int itemCount = Mathf.Min( itemList.Count, itemSlots.Length );
        l_Item item = null;
        l_Effect hitData = null;
        int i = 0;

        for ( i = 0; i < itemCount; i++ ) {
            itemSlots[i].slotIndex = itemList[i].slotId;
            itemSlots[i].itemCount = itemList[i].count;
            itemSlots[i].itemID = itemList[i].itemId;
            int itemid = itemList[i].itemId;
            // The local copy of itemId is the value the lambda reads for this item.
            item = (l_Item.List.Find( x => x.Id == itemid ));
            if ( null != item ) {
                itemSlots[i].icon.mainTexture = ResourceLoader.LoadType<Texture2D>( item.AssetName, "image.assetbundle" );
                itemSlots[i].icon.gameObject.SetActive(true);

                itemSlots[i].counLabel.text = itemSlots[i].itemCount.ToString();
                itemSlots[i].coolTime.SetCoolTime(item.CoolTime, i);
                // Items 20007 and 20008 start greyed and untappable until SetRevival or
                // SetItemSlotOn enables them, and all other items start tappable.
                if (item.Id == 20007 || item.Id == 20008)
                {
                    itemSlots[i].icon.color = new Color(50.0f / 255.0f, 50.0f / 255.0f, 50.0f / 255.0f);
                    itemSlots[i].slotObejct.GetComponent<BoxCollider>().enabled = false;
                }
                else
                {
                    itemSlots[i].icon.color = new Color(1, 1, 1);
                    itemSlots[i].slotObejct.GetComponent<BoxCollider>().enabled = true;
                }
            } else {
                // An id not found in the item table hides the icon but keeps the id and count set,
                // so ClickEvent's guards still let a tap through.
                itemSlots[i].icon.gameObject.SetActive(false);
                itemSlots[i].counLabel.text = string.Empty;
            }

            if (0 != itemList[i].Item.SkillId1) {
                hitData = l_Effect.List.FirstOrDefault( x => x.SkillId == itemList[i].Item.SkillId1);
                if ( null == hitData ) {
                    // A missing effect row only skips the preload, because it is the last step of
                    // the iteration.
                    continue;
                }
                EffectUtil.PreloadEffect( hitData.Hudhit );
            }
        }

        // i continues from where the fill loop stopped, so only the slots past the list are
        // cleared.
        while ( i < itemSlots.Length ) {
            itemSlots[i].icon.gameObject.SetActive( false );
            itemSlots[i].itemCount = 0;
            itemSlots[i].itemID = 0;
            itemSlots[i].counLabel.text = string.Empty;
            i++;
        }
    }

    /// <summary>
    /// Slot 20007 is enabled only when the result's health is above zero and differs from the local
    /// player's CalcHealth. With CalcHealth 500 and a result of 800 it is enabled, and with a
    /// result of 0 it is disabled. Slot 20008 follows the same rule with shield. Slots holding a
    /// count of 0 are left untouched.
    /// </summary>
    public void SetRevival(BattleRevivalResult result)
    {
        for(int i = 0; i<itemSlots.Length; ++i)
        {
            if(itemSlots[i].itemID == 20007 && itemSlots[i].itemCount > 0)
            {
                if( Cache.Room.Me.Ability.CalcHealth != result.Status.health && result.Status.health >0)
                {
                    itemSlots[i].slotObejct.GetComponent<BoxCollider>().enabled = true;
                    itemSlots[i].icon.color = new Color(1, 1, 1);
                }
                else
                {
                    itemSlots[i].icon.color = new Color(50.0f / 255.0f, 50.0f / 255.0f, 50.0f / 255.0f);
                    itemSlots[i].slotObejct.GetComponent<BoxCollider>().enabled = false;
                }
            }
            else if(itemSlots[i].itemID == 20008 && itemSlots[i].itemCount > 0)
            {
                if(Cache.Room.Me.Ability.CalcShield != result.Status.shield && result.Status.shield > 0)
                {
                    itemSlots[i].slotObejct.GetComponent<BoxCollider>().enabled = true;
                    itemSlots[i].icon.color = new Color(1, 1, 1);
                }
                else
                {
                    itemSlots[i].icon.color = new Color(50.0f / 255.0f, 50.0f / 255.0f, 50.0f / 255.0f);
                    itemSlots[i].slotObejct.GetComponent<BoxCollider>().enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Same enable rule as SetRevival, taking health and shield from the fired skill's target
    /// values.
    /// </summary>
    public void SetItemSlotOn(c_BattleFiredSkill firedSkill)
    {
        for (int i = 0; i < itemSlots.Length; ++i)
        {
            if (itemSlots[i].itemID == 20007 && itemSlots[i].itemCount > 0)
            {
                if (Cache.Room.Me.Ability.CalcHealth != firedSkill.targetHealth && firedSkill.targetHealth > 0)
                {
                    itemSlots[i].slotObejct.GetComponent<BoxCollider>().enabled = true;
                    itemSlots[i].icon.color = new Color(1, 1, 1);
                }
                else
                {
                    itemSlots[i].icon.color = new Color(50.0f / 255.0f, 50.0f / 255.0f, 50.0f / 255.0f);
                    itemSlots[i].slotObejct.GetComponent<BoxCollider>().enabled = false;
                }
            }
            else if (itemSlots[i].itemID == 20008 && itemSlots[i].itemCount > 0)
            {
                if (Cache.Room.Me.Ability.CalcShield != firedSkill.targetShield && firedSkill.targetShield > 0)
                {
                    itemSlots[i].slotObejct.GetComponent<BoxCollider>().enabled = true;
                    itemSlots[i].icon.color = new Color(1, 1, 1);
                }
                else
                {
                    itemSlots[i].icon.color = new Color(50.0f / 255.0f, 50.0f / 255.0f, 50.0f / 255.0f);
                    itemSlots[i].slotObejct.GetComponent<BoxCollider>().enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Same rule again with the target health and shield passed in directly.
    /// </summary>
    public void SetItemSlotOn(int targetHealth, int targetShield)
    {
        for (int i = 0; i < itemSlots.Length; ++i)
        {
            if (itemSlots[i].itemID == 20007 && itemSlots[i].itemCount > 0)
            {
                if (Cache.Room.Me.Ability.CalcHealth != targetHealth && targetHealth > 0)
                {
                    itemSlots[i].slotObejct.GetComponent<BoxCollider>().enabled = true;
                    itemSlots[i].icon.color = new Color(1, 1, 1);
                }
                else
                {
                    itemSlots[i].icon.color = new Color(50.0f / 255.0f, 50.0f / 255.0f, 50.0f / 255.0f);
                    itemSlots[i].slotObejct.GetComponent<BoxCollider>().enabled = false;
                }
            }
            else if (itemSlots[i].itemID == 20008 && itemSlots[i].itemCount > 0)
            {
                if (Cache.Room.Me.Ability.CalcShield != targetShield && targetShield > 0)
                {
                    itemSlots[i].slotObejct.GetComponent<BoxCollider>().enabled = true;
                    itemSlots[i].icon.color = new Color(1, 1, 1);
                }
                else
                {
                    itemSlots[i].icon.color = new Color(50.0f / 255.0f, 50.0f / 255.0f, 50.0f / 255.0f);
                    itemSlots[i].slotObejct.GetComponent<BoxCollider>().enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Slots are matched by server slot id, not by position. The cooldown is started with index
    /// slotIndex - 1, while UpdateItemList sets cooldowns with the array position.
    /// </summary>
    public void UpdateItemData(c_BattlePlayerItem item)
    {
        foreach(ItemSlot slot in itemSlots)
        {
            if(slot.slotIndex == item.slotId)
            {
                slot.itemCount = item.count;
                slot.counLabel.text = item.count.ToString();
                slot.coolTime.StartCoolTime(slot.slotIndex - 1);
                // A count of zero only greys the icon and leaves the collider as ClickEvent left
                // it. ClickEvent's count guard also blocks further taps.
                if (item.count <= 0)
                {
                    slot.icon.color = new Color(50.0f / 255.0f, 50.0f / 255.0f, 50.0f / 255.0f);
                }
                else
                {
                    slot.slotObejct.GetComponent<BoxCollider>().enabled = true;
                    slot.icon.color = new Color(1, 1, 1);
                }
            }

        }
    }
}
