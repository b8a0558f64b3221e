/*
 * Shows one big item card for a gacha result. Each SetData takes a new card from the pool, fills
 * it with the item and places it under CardPos. It also adds the item's card effect when the card
 * has an effect anchor.
 */
using UnityEngine;

public class ShopGatchyaListItem : UIScrollListBase
{    

    [SerializeField] private Transform CardPos;
    
    public void SetData(vt_PlayerItem item)
    {
        var cardObj = GameObjectAllocator.AllocatePool("ItemCardBig", "commonui.assetbundle");
        ItemCard card=null;
        if (cardObj != null)
        {
            card = cardObj.GetComponent<ItemCard>();
            if(card != null)
            {
				card.UpdateItem(ItemCard.ItemCardSize.Big, item, false);
                card.CreateSetting(CardPos);
                Transform effectTrans = card.GetEffectTrans();

                if (effectTrans != null)
                {
                    CardEffectHelp.CardEffectHelper.CreateEffect(item.ItemId, effectTrans);
                }
            }
        }
    }
}
