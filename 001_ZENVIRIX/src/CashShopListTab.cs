using UnityEngine;
using UnityEngine.Advertisements;

using ProtocolData;
using GameContentsLib_Core;
using GameCashStoreLib_Core;


/// <summary>
/// Placeholder shop tab with no members beyond those of BaseTab.
/// </summary>
public class CashShopListTab : BaseTab
{
	public CashShopListTab()
    {
    }
}
