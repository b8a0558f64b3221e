/*
 * Holds inspector references for a shop row's image, flags, name, description, count, price and
 * time-limit widgets. This type declares no methods that read or set them.
 */
using UnityEngine;

public class Shop_ListItem : UIScrollListBase
{
    [SerializeField] private UISprite ItemImage;
    [SerializeField] private GameObject[] Flag;
    [SerializeField] private GameObject FlagBG;
    [SerializeField] private UILabel ItemName;
    [SerializeField] private UILabel ItemDesc;
    [SerializeField] private UILabel ItemCount;
    [SerializeField] private UITexture PriceImage;
    [SerializeField] private UILabel Price;
    [SerializeField] private GameObject TimeLimit;
    [SerializeField] private UILabel Time;
}
