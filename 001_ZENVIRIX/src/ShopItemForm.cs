/*
 * Declares a scroll-list item type that adds nothing to UIScrollListBase.
 */
using UnityEngine;

public class ShopItemForm : UIScrollListBase  {

}
