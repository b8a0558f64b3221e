/*
 * Shows one currency or material item with an icon, tier, rank background and count, and reports
 * taps through the onSelectedItem callback. Both SetMaterialItem overloads share CommonData for
 * the visuals. The l_Item overload takes the count from the player's own holdings when none is
 * passed, while the vt_PlayerItem overload shows that stack's count.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary> 상점 신화석 상자 포함 재화 아이템 리스트 </summary>
public class StoneListItem : UIScrollListBase
{
    public UILabel materialCnt;
    public UITexture materialIcon;
    public UISprite materialSelect;
    public UISprite materialTierBg;
    public UISprite materialTier;
    public UISprite rankBgSprite;

    /// <summary> 선택시 호출할 함수 </summary>
    public delegate void OnSelectedItem(StoneListItem item);
    public OnSelectedItem onSelectedItem = null;

    /// <summary> 자신이 보유한 아이템 리스트 </summary>
    public List<vt_PlayerItem> materialItemList = null;

    /// <summary> 표시할 재화 </summary>
    public l_Item materialItem = null;

    /// <summary> 선택가능 유무 </summary>
    public bool isLockSelect = false;

    void Start () {
	
	}
	
	void Update () {
	
	}

    /// <summary> 선택했을 경우 Select BG 생성 </summary>
    public void ShowSelectBg(bool isShow)
    {
        materialSelect.gameObject.SetActive(isShow);
    }

    public void SetMaterialItem(l_Item item, int count = 0)
    {
        materialItem = item;

        CommonData(materialItem);

        //내가 가진 부족량을 표시 할수도 있으니
        if (count == 0)
            SetMyItemCount();
        else
            SetItemCount(count);
    }

    public void SetMaterialItem(vt_PlayerItem playerItem, bool zeroCountDisable = false)
    {
        materialItem = playerItem.Item;

        CommonData(materialItem);

        SetItemCount(playerItem.Count, zeroCountDisable);
    }

    private void CommonData(l_Item item)
    {
        materialIcon.mainTexture = ResourceLoader.LoadType<Texture2D>(item.AssetName, "image.assetbundle");

        //tier is zero base tierBg disable
        if (item.Tier == 0)
        {
            // Tier 0 items hide the tier badge; other tiers map to a tier icon sprite.
            materialTierBg.gameObject.SetActive(false);
        }
        else
        {
            materialTierBg.gameObject.SetActive(true);
            materialTier.spriteName = ItemInfoParser.GetItemTierIcon((ItemTier)item.Tier);
        }

        rankBgSprite.spriteName = ItemInfoParser.GetItemGradBGIcon(item.Rank);
    }

    private void SetItemCount(int count, bool zeroCountDisable = false)
    {
        // When zeroCountDisable is set, the label hides for counts of 0 or less. Otherwise the
        // label's active state is left as it was.
        if (zeroCountDisable)
        {
            materialCnt.gameObject.SetActive(count > 0);
        }

        materialCnt.text = count.ToString();
    }

    /// <summary> 내 아이템 있는지 보유량 Setting </summary>
    private void SetMyItemCount()
    {
        // Collects every stack of this item the player holds and keeps the result in
        // materialItemList.
        materialItemList = Cache.Me.ListPlayerItem.FindAll(x => x.ItemId == materialItem.Id);

        if (materialItemList != null && materialItemList.Count > 0)
        {
            //가진게 2개 이상이라면 큰 수량으로 보여줌
            if (materialItemList.Count > 1)
            {
                // Sorts the stacks by count in descending order and shows the largest with a plus,
                // so stacks of 5 and 12 give "12+". The sort reorders the stored list.
                materialItemList.Sort((item1, item2) =>
                {
                    return item2.Count.CompareTo(item1.Count);
                });

                materialCnt.text = string.Format("{0}+", materialItemList[0].Count);
            }
            else
                materialCnt.text = materialItemList[0].Count.ToString();
        }
        else
        {
            // When no matching stack exists, the label shows 0.
            materialCnt.text = "0";
        }
    }

    /// <summary> 초기설정 </summary>
    public void Instantiate(Transform parent)
    {
        if (parent != null)
        {
            transform.parent = parent;
        }

        // Local position and scale are reset whether or not a parent was given.
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;
    }

    public void OnSelected()
    {
        // A tap is ignored if the select background is already active and enabled, or if the item
        // is locked.
        if (materialSelect.isActiveAndEnabled)
            return;

        if (isLockSelect)
            return;

        if (onSelectedItem != null)
            onSelectedItem(this);
    }
}
