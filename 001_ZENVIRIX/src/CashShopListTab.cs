/*
 * Tab type derived from BaseTab that holds only an empty constructor.
 */
using UnityEngine;
using UnityEngine.Advertisements;



public class CashShopListTab : BaseTab
{
	public CashShopListTab()
    {
    }
}
