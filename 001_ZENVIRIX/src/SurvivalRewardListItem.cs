/*
 * Shows one row of up to four survival reward slots from a reward popup entry. Each slot has an
 * item card, a received mark, a title, and a bottom count message with an optional substitute
 * icon. SetData stores the entry and refills every slot; slots beyond the entry's item count are
 * hidden. Item cards come from a pool the first time a slot index is used and are kept in
 * list_ItemCard, where the list index matches the slot index.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class SurvivalRewardListItem : UIScrollListBase
{
	/// <summary>
	/// Number of slots. Every serialized array needs at least this many elements, and reward items
	/// past the fourth are never shown.
	/// </summary>
	const int MAX = 4 ; 

	[SerializeField] GameObject[] arr_ItemCardObjs			= default( GameObject[]);
	[SerializeField] GameObject[] arr_BottomInfoObjs 		= default( GameObject[]);
	[SerializeField] UILabel[] arr_TopLabels 		= default( UILabel[]);
	[SerializeField] UILabel[] arr_BottomLabels 	= default( UILabel[]);
	[SerializeField] GameUITexture[] arr_AlterIcons = default( GameUITexture[]);

	SurvivalRewardPopup.SuvivalRewardItem rewardItem = default(SurvivalRewardPopup.SuvivalRewardItem);
	List<ItemCard> list_ItemCard = new List<ItemCard>(); 

	public void SetData( SurvivalRewardPopup.SuvivalRewardItem data)
	{
		rewardItem = data;  
		setting_Data();
	}
	
	void setting_Data()
	{ 
		bool bHasAlterIcon = false;
		bool bComplete = false;

		for (int i = 0 ; i < MAX ; i++)
		{
			// Rewards, Titles, AlterRewardIcons and RewardCountMsgs are read at the same index, so
			// each needs at least as many entries as RewardItems.
			if (i < rewardItem.RewardItems.Count)
			{
				setActive(i , true);

				// Slots fill in order from 0 and the list grows by one per new slot, so Add always
				// places the card at index i.
				if (i < list_ItemCard.Count)
					list_ItemCard[i].UpdateItem(ItemCard.ItemCardSize.Big, rewardItem.RewardItems[i], false, BodyType.None, 0);
				else
					list_ItemCard.Add(makeItemCard(rewardItem.RewardItems[i] , arr_ItemCardObjs[i].transform));

				list_ItemCard[i].MultiCheckActive(rewardItem.Rewards[i]); 

				arr_TopLabels[i].text = rewardItem.Titles[i];
				 
				bHasAlterIcon = string.IsNullOrEmpty(rewardItem.AlterRewardIcons[i]) == false;  
				// An empty count message marks the slot as complete and hides its bottom info.
				bComplete = string.IsNullOrEmpty(rewardItem.RewardCountMsgs[i]) ;

				if (bComplete)
				{
					arr_BottomInfoObjs[i].SetActive(false);	
				}
				else
				{  
					arr_AlterIcons[i].gameObject.SetActive(bHasAlterIcon);

					if (bHasAlterIcon)
					{ 
						arr_AlterIcons[i].mainTexture = ResourceLoader.LoadType<Texture2D>(rewardItem.AlterRewardIcons[i] , "image.assetbundle");  
						// The alpha texture is loaded from the icon name with "_a" appended.
						arr_AlterIcons[i].alphaTexture = ResourceLoader.LoadType<Texture2D>(rewardItem.AlterRewardIcons[i]+"_a" , "image.assetbundle"); 
					}
					
					arr_BottomLabels[i].text = rewardItem.RewardCountMsgs[i];
				}
			}
			else
			{
				// A hidden slot keeps its card in list_ItemCard, so the card is reused if a later
				// entry fills the slot again.
				setActive( i , false ); 
			}
		} 
	}
	
	/// <summary>
	/// Compares activeSelf first, so only objects whose state actually changes are touched.
	/// </summary>
	void setActive( int index , bool active)
	{
		if (arr_ItemCardObjs[index].activeSelf != active)
			arr_ItemCardObjs[index].SetActive (active);

		if (arr_TopLabels [index].gameObject.activeSelf != active)
			arr_TopLabels [index].gameObject.SetActive (active);

		if (arr_BottomInfoObjs [index].activeSelf != active)
			arr_BottomInfoObjs [index].SetActive (active);
	}


	ItemCard makeItemCard( vt_PlayerItem item , Transform parentTrns)
	{
		var cardObj = GameObjectAllocator.AllocatePool("ItemCardBig" , "commonui.assetbundle");
		cardObj.SetActive(true);

		var itemCard = cardObj.GetComponent<ItemCard>();
		
		// SetParent keeps the world position here, which is why local position and scale are reset
		// right after.
		itemCard.transform.SetParent( parentTrns); 
		itemCard.transform.localPosition = Vector3.zero;
		itemCard.transform.localScale = Vector3.one;

		itemCard.UpdateItem(ItemCard.ItemCardSize.Big, item, false, BodyType.None, 0); 
		itemCard.SetActiveCollider(false);
		itemCard.SelectActive(false);
		itemCard.MultiCheckActive(false);

		return itemCard;
	}
}
