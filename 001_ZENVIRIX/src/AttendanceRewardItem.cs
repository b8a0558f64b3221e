/*
 * One reward slot in an attendance popup: labels the day, clones an item card under the icon
 * position, and shows the stamp if the reward was already taken. PlayAni later reveals the stamp
 * with its animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AttendanceRewardItem : MonoBehaviour
{
	[SerializeField] private int Index;
	[SerializeField] private UILabel DayNumLabel;
	[SerializeField] private Transform ItemIconPosition;
	[SerializeField] private AnimationWrapper Stemp;
	private BaseAttendancePopup rootUI;
	
	public void InitReswardItem(BaseAttendancePopup root, GameObject itemCard, l_ItemGroup _info, int _index, bool isReward)
	{
		rootUI = root;
		Index = _index; 
		DayNumLabel.text = string.Format(LocalSwitch.GetLocalUIString(575), Index); 
		// The card is cloned from the passed object, and SetParent with false keeps its local
		// position and scale under ItemIconPosition.
		GameObject AtteItem = (GameObject)Object.Instantiate(itemCard);
		ItemCard card = AtteItem.GetComponent<ItemCard>();
		card.transform.SetParent(ItemIconPosition, false);
		card.UpdateItem(ItemCard.ItemCardSize.Big, createPlayerItem(_info), false, BodyType.None, 0);
		card.ColliderActive(false);
		Stemp.gameObject.SetActive(isReward);
		if(_info.Effect == l_SystemVariable.GetData<int>("ItemGroupEffect_LightFx"))
		{
			card.LightFxPlay();
		}
	}
	
	private vt_PlayerItem createPlayerItem(l_ItemGroup _info)
	{
		return new vt_PlayerItem
		{
			ItemId = _info.ItemID, 
			Count = _info.Count,
		};
	}
	
	public IEnumerator PlayAni()
	{
		// A coroutine, so it runs only through StartCoroutine; the stamp appears one frame later,
		// at the end of that frame.
		yield return new WaitForEndOfFrame(); 
		Stemp.gameObject.SetActive(true);
		Stemp.Rewind();
		Stemp.Play();
	}
}
