/*
 * Shows one survival reward tier with a main item card and an optional substitute card. It also
 * shows a received or not-received title, next-tier marks, a lock over the substitute when it is
 * not active, and the count message. SetData skips the redraw when given an entry equal to the
 * stored one; otherwise it refreshes every widget. Both pooled cards are created on the first
 * refresh and reused afterwards.
 */
using UnityEngine;


public class SurvivalRewardRenewalListItem : UIScrollListBase
{
	[SerializeField] GameObject obj_MainItemCard = null;
	[SerializeField] GameObject obj_AlterItemCard = null;
	[SerializeField] GameObject obj_RewardTitleOn = null;
	[SerializeField] GameObject obj_RewardTitleOff = null;
	[SerializeField] GameObject obj_MainNextOn = null;
	[SerializeField] GameObject obj_AlterNextOn = null;
	[SerializeField] GameObject obj_AlterLock = null;
	[SerializeField] GameObject obj_ItemCount = null;
	[SerializeField] GameObject obj_AlterItemCount = null;

	[SerializeField] UILabel label_Title = null; 
	[SerializeField] UILabel label_Count = null; 
	[SerializeField] UILabel label_AlterCount = null; 
	[SerializeField] GameUITexture tex_AlterIcons = null; 

	ItemCard RewardItem = null; 
	ItemCard AlterRewardItem = null; 

	SurvivalRewardPopup.SuvivalRewardItem_Renewal rewardItem = default(SurvivalRewardPopup.SuvivalRewardItem_Renewal);	

	public void SetData( SurvivalRewardPopup.SuvivalRewardItem_Renewal data)
	{
		// If data compares equal to the stored entry, nothing is redrawn.
		if (rewardItem == data)
			return; 

		rewardItem = data;  
		setting_Data();
	}
	
	void setting_Data()
	{ 
		// Substitute mode applies only when a substitute item exists.
		bool AlterMode = rewardItem.RewardItem_Alter != null;
		
		setActive(obj_MainItemCard , true); 
		setActive(obj_AlterItemCard , AlterMode); 
		setActive(obj_RewardTitleOn , rewardItem.Reward); 
		setActive(obj_RewardTitleOff , !rewardItem.Reward); 
		setActive(obj_MainNextOn , rewardItem.IsNext); 
		setActive(obj_AlterNextOn , AlterMode && rewardItem.IsNext); 
		setActive(obj_AlterLock , AlterMode && !rewardItem.ActiveAlter); 
		setActive(obj_ItemCount , true); 
		// The substitute count object is always hidden, and label_AlterCount is never written
		// here.
		setActive(obj_AlterItemCount , false); 
		                                                
		label_Title.text = rewardItem.Title;
		label_Count.text = rewardItem.RewardCountMsg;	

		if (RewardItem == null)
			RewardItem = makeItemCard(obj_MainItemCard.transform);
		
		// The substitute card is created even outside substitute mode; setItemCardData then hides
		// it because its item is null.
		if (AlterRewardItem == null)
			AlterRewardItem = makeItemCard(obj_AlterItemCard.transform);
		
		setItemCardData(RewardItem , rewardItem.RewardItem , rewardItem.Reward );
		// The substitute is marked received only when the tier is received and the substitute is
		// active.
		setItemCardData(AlterRewardItem , rewardItem.RewardItem_Alter , rewardItem.Reward && rewardItem.ActiveAlter);
	}  

	void setActive ( GameObject obj , bool active)
	{
		if (obj.activeSelf != active)
			obj.SetActive(active);   
	}
		 
	ItemCard makeItemCard( Transform parentTrns)
	{
		var cardObj = GameObjectAllocator.AllocatePool("ItemCardBig" , "commonui.assetbundle");
		cardObj.SetActive(true);
		
		// SetParent keeps the world position, so local position and scale are reset afterwards.
		cardObj.transform.SetParent( parentTrns); 
		cardObj.transform.localPosition = Vector3.zero;
		cardObj.transform.localScale = Vector3.one;


		return cardObj.GetComponent<ItemCard>();
	}

	void setItemCardData(ItemCard itemCard , vt_PlayerItem item , bool reward)
	{ 
		// The card is hidden when there is no item, and its previous contents stay as they were.
		setActive ( itemCard.gameObject , item != null);

		if (item == null)
			return;

		itemCard.UpdateItem(ItemCard.ItemCardSize.Big, item, false, BodyType.None, 0); 
		itemCard.SetActiveCollider(false);			 

		itemCard.MultiCheckActive( reward);
	} 
}
