/*
 * One day cell in a monthly attendance grid, drawing a pooled item card and its completion
 * animation. The last day gets the big card and the big animation, every other day the small ones.
 */
using UnityEngine;

public class AttendanceMonthItem : UIScrollListBase
{
	[SerializeField] private AttendanceInfo AttenItemInfo;
	private AnimationWrapper CompleteAni;
	[System.Serializable]
	private struct AttendanceInfo
	{
		public Transform ItemTrnas;
		public AnimationWrapper CompleteAni;
		public AnimationWrapper CompleteAniBig;
		public GameObject NormalFlag;
		public GameObject SpecialFlag;
	}
	
	public void PlayAnimation()
	{
		// CompleteAni is set only by SetItem, so before that this returns and IsAniPlaying throws.
		if(CompleteAni == null)
			return;
		
		if(!CompleteAni.gameObject.activeSelf)
			NGUITools.SetActive(CompleteAni.gameObject, true);
		
		// Rewinding first makes repeated calls restart the animation from the start.
		CompleteAni.Rewind();
		CompleteAni.Play();
	}
	
	public bool IsAniPlaying()
	{
		return CompleteAni.IsPlaying;
	}
	
	public void SetItem(int index, l_ItemGroup itemGroup, int lastDay, int endDay)
	{
		CreateItemCard( index, itemGroup, lastDay, endDay);
	}
	
	private void CreateItemCard(int index, l_ItemGroup itemGroup, int lastDay, int endDay)
	{
		// Index is zero-based, so with endDay 28 only index 27 is special.
		bool isSpecial = (index+1) == endDay;
		string resourcePath = isSpecial ? "ItemCardBig" : "ItemCardSmall";
		NGUITools.SetActive(AttenItemInfo.CompleteAni.gameObject, !isSpecial);
		NGUITools.SetActive(AttenItemInfo.CompleteAniBig.gameObject, isSpecial);
		CompleteAni = isSpecial ? AttenItemInfo.CompleteAniBig : AttenItemInfo.CompleteAni;
		
		ItemCard.ItemCardSize itemSize = isSpecial ? ItemCard.ItemCardSize.Big : ItemCard.ItemCardSize.Small;
		GameObject itemObj = GameObjectAllocator.AllocatePool(resourcePath, "commonui.assetbundle");
		// Days before lastDay count as complete, e.g. lastDay 5 marks indices 0 to 4.
		bool isComplete = index < lastDay;
		NGUITools.SetActive(CompleteAni.gameObject, isComplete);
		
		if(itemObj != null)
		{
			ItemCard itemCard = itemObj.GetComponent<ItemCard>();
			if(itemCard != null)
			{
				itemCard.UpdateItem(itemSize, AttendanceUtil.createPlayerItem(itemGroup), true, BodyType.None, 0);
				itemCard.CreateSetting(AttenItemInfo.ItemTrnas);
				if(itemSize == ItemCard.ItemCardSize.Big && itemGroup.Effect == l_SystemVariable.GetData<int>("ItemGroupEffect_LightFx"))
				{
					itemCard.LightFxPlay();
				}
			}
		}		
	}
}
