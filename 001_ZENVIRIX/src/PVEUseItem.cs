using UnityEngine;
using ActionItemHelp;

/// <summary>
/// The use-item slots of the PvE battle setting: each slot shows the item chosen for it
/// (ActionItemHelper, kept per account and body type), or nothing when none is chosen. The live
/// instance is reachable as instance while it exists.
/// </summary>
public class PVEUseItem : MonoBehaviour
{
	public static PVEUseItem instance;

	[SerializeField]
	private ItemCard[] slots = new ItemCard[0];

	void Awake()
	{
		instance = this;
	}

	void OnEnable()
	{
		OnRefresh();
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}

	public void OnRefresh()
	{
		for (int i = 0; i < slots.Length; i++)
		{
			int itemId = ActionItemHelper.GetUseItemID(i);
			slots[i].gameObject.SetActive(itemId != 0);
			if (itemId != 0)
				slots[i].UpdateItem(ItemCard.ItemCardSize.Small, new vt_PlayerItem { ItemId = itemId }, false, BodyType.None);
		}
	}
}
