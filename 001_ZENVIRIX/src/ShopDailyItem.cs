/*
 * Daily shop row that adds a price button and a big pooled item card to the base refresh. It plays
 * a UI display sound while enabled and stops it with a fade-out when disabled. Buying goes through
 * the base Buy.
 */
using UnityEngine;

public class ShopDailyItem : BaseShopListItem
{    
    [SerializeField] private Transform ItemCardPos;

    private FMOD.Studio.EventInstance sound;
    private ItemCard card;

	public override void SetData(ShopProduct data, int tabId)
    {
        base.SetData(data, tabId );
    }
    public override void Refresh()
    {
        base.Refresh();
        PriceInfoSetting();
        CreateItemCard();
    }

    void OnEnable()
    {
        playSound();
    }

    void OnDisable()
    {
        stopSound();
    }

    void CreateItemCard()
    {
        // The card is taken from the pool once and kept for later refreshes.
        if (card == null)
        {
            var cardObj = GameObjectAllocator.AllocatePool("ItemCardBig", "commonui.assetbundle");
            if (cardObj != null)
            {
                card = cardObj.GetComponent<ItemCard>();
            }
        }

        if(card != null)
        {
            //동일한정보의 카드 일경우
            if(card.PlayerItem != null && card.PlayerItem.ItemId == ProductData.ItemId
                && card.PlayerItem.Count == ProductData.ItemCount)
            {
                return;
            }

            // The card is rebuilt under ItemCardPos with the product's item id and count, and its
            // collider is disabled.
            card.CreateSetting(ItemCardPos);
            
            var item = new vt_PlayerItem()
            {
                ItemId = ProductData.ItemId,
                Count = ProductData.ItemCount,
            };
            if(item != null)
            {
				card.UpdateItem(ItemCard.ItemCardSize.Big, item, true);
                card.SetActiveCollider(false);
            }
        }
    }

    public void OnBuy()
    {
        Buy();
    }

    void playSound()
    {
        sound = FmodAudioController.Instance.playSound("UI", "UI_Goods_Display", 0, Vector3.zero, false);
    }

    /// <summary>
    /// Stops with a fade-out, releases the instance and clears the field, so a second disable does
    /// nothing.
    /// </summary>
    void stopSound()
    {
        if(sound != null)
        {
            sound.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
            sound.release();
            sound = null;
        }
    }
}
