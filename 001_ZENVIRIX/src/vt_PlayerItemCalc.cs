using System.Collections.Generic;

/// <summary>
/// 각각의 로컬 서버 와 동일.
/// 운영 서버의 코드와는 다름.
/// </summary>
public class vt_PlayerItemCalc
{
	public vt_PlayerItemCalc()
	{

	}

	/// <summary>
	/// 진화 강화치를 다시 계산합니다.
    /// 현재 진화단계와 강화치를 기준으로 다음단계에서 위치할 강화치를 반환합니다.
	/// </summary>
    /// <param name="targetItem">대상 아이템</param>
    /// <returns>현재 아이템의 진화단계와 강화 단계에 일치 하는 아이템의 강화치</returns>
	public static int GetAdvanceItem(vt_PlayerItem targetItem)
	{
        // A matching row must exist for the item's current enchant level and category, since
        // GetEnchantItem reads it without a null check.
        l_Enchant beforeTableItem = l_Enchant.List.Find(
        x => 
            x.Enchant == targetItem.Elv && 
            x.EnchantCategory == targetItem.Item.EnchantCategory);

        // The next stage's option range is combined with the current enchant level's percent, so
        // the enchant level carries over through evolution.
        l_Item afterTableItem = l_Item.List.Find(
        x => 
            x.Id == targetItem.Item.EvolutionItemId);

        int iGetEnchantItem = GetEnchantItem(targetItem, afterTableItem, beforeTableItem);
        return iGetEnchantItem;
	}

    /// <summary>
    /// 표시되는 옵션의 수치 재 계산
    /// </summary>
    /// <param name="afterItem"></param>
    /// <returns></returns>
	public static int GetNormalOption(vt_PlayerItem targetItem, l_Item afterItem)
	{
        int iResult = 0;
        // Quality interpolates between min and max, e.g. min 10, max 30, quality 0.5 gives 20.
        // When max is not above min, quality is ignored and min is returned.
        if (afterItem.NormalOptionValueMax > afterItem.NormalOptionValueMin)
        {
            iResult = (int)(
                    ((afterItem.NormalOptionValueMax - afterItem.NormalOptionValueMin) *
                    targetItem.NormalOptionQuality) + afterItem.NormalOptionValueMin);
        }
        else
        {
            iResult = afterItem.NormalOptionValueMin;
        }
        return iResult;
	}

    /// <summary>
    /// 베이스 옵션 수치 재계산
    /// </summary>
    /// <param name="afterItem"></param>
    /// <returns></returns>
	public static int GetBaseOptionValue(vt_PlayerItem targetItem, l_Item afterItem)
	{
        int iResult = 0;
        if (afterItem.BaseOptionValueMax > afterItem.BaseOptionValueMin)
        {
            // Only the scaled span is truncated before min is added. For example, min 100, max 150
            // and quality 0.37 give 18.5, which becomes 18, so the result is 118.
            iResult = (int)(
                    ((afterItem.BaseOptionValueMax -
                    afterItem.BaseOptionValueMin) *
                    targetItem.BaseStatQuality)) +
                    afterItem.BaseOptionValueMin;
        }
        else
        {
            iResult = afterItem.BaseOptionValueMin;
        }

        return iResult;
	}

	/// <summary>
	/// 아이템 강화치와 강화치 변화량에 따른 강화치를 재계산.
	/// </summary>
	public static int GetEnchantItem(vt_PlayerItem targetItem, l_Item itemTableInfo, l_Enchant enchantTableInfo)
    {
        // The base value is rebuilt from quality first, and the enchant percent is applied on top
        // of it.
        int iReuslt = GetBaseOptionValue(targetItem, itemTableInfo);
        iReuslt = l_Enchant.CalcEnchantPercent(iReuslt, enchantTableInfo.BaseOptionValuePercent);
        return iReuslt;
    }

	/// <summary>
	/// 아이템 강화치와 강화치 변화량에 따른 강화치(진화)를 재계산.
	/// </summary>
	public static int GetEnchantItemOriginal(vt_PlayerItem targetItem, l_Enchant enchantTableInfo)
    {
        // This starts from the stored OrigBaseStatValue rather than recomputing it from the table
        // range.
        int iResult = l_Enchant.CalcEnchantPercent(targetItem.OrigBaseStatValue, enchantTableInfo.BaseOptionValuePercent);
        return iResult;
    }

    /// <summary>
    /// Fills targetItem with sourceItem's final evolution at the highest enchant level of its
    /// category. Quality and SpecialOption01 are read from targetItem, so they must already be set.
    /// </summary>
    public static void GetMaxItemInfo(vt_PlayerItem targetItem, vt_PlayerItem sourceItem)
    {
        // 최종 진화단계 변수
        l_Item nextEvolution = sourceItem.Item;

        // 진화석 개수
        int evolutionCount = 0;

        // 진화석 개수 구하기
        while (nextEvolution.EvolutionItemId != 0)
        {
            // Each hop along the EvolutionItemId chain counts as one evolution step, until an item
            // with id 0 ends the chain.
            nextEvolution = l_Item.List.Find(x => x.Id == nextEvolution.EvolutionItemId);
            evolutionCount++;
        }

        // 무기 강화 정보들
        List<l_Enchant> enchantList = 
                        l_Enchant.List.FindAll(
                        x => x.EnchantCategory == sourceItem.Item.EnchantCategory);

        // 최대 강화치 구하기
        int maxEnchant = 0;
        l_Enchant maxEnchantInfo = null;
        for (int i = 0; i < enchantList.Count; i++)
        {
            // Because the test is <=, a row with Enchant 0 is still picked, and among equal levels
            // the later row wins.
            if (maxEnchant <= enchantList[i].Enchant)
            {
                maxEnchant = enchantList[i].Enchant;
                maxEnchantInfo = enchantList[i];
            }
        }

        // If the category has no enchant rows, BaseStatValue and Elv are left as they were.
        if (null != maxEnchantInfo)
        {
            targetItem.BaseStatValue = GetEnchantItem(targetItem, nextEvolution, maxEnchantInfo);
            targetItem.Elv = maxEnchantInfo.Enchant;
        }

        // 아이템 ID
        targetItem.ItemId = nextEvolution.Id;
        // 노말옵션 종류
        targetItem.NormalOptionType = sourceItem.NormalOptionType;
        // 노말옵션 값
        targetItem.NormalOptionValue = GetNormalOption(
            targetItem,
            targetItem.Item);

        // 특수옵션 계산
        l_SpecialOption tempOption = l_SpecialOption.List.Find(x => x.Id == targetItem.SpecialOption01);

        if (null != tempOption)
        {
            List<l_SpecialOption> tempOptionList = l_SpecialOption.List.FindAll(x => x.Category == tempOption.Category);
            // The special option rises one level per evolution step, e.g. level 2 with 3 steps
            // gives level 5.
            int nResultLevel = tempOption.Level + evolutionCount; 

            l_SpecialOption resultOption = null;
            // Counts down from the target level, so the nearest lower level in the category is
            // used when the exact level has no row.
            while (resultOption == null)
            {
                resultOption = tempOptionList.Find(x => x.Level == nResultLevel);
                nResultLevel--;
            }

            if (null != resultOption)
            {
                targetItem.SpecialOption01 = resultOption.Id;
            }
        }
        // 무기 공격력 계산
        targetItem.calcWeaponAtk();
    }
}
