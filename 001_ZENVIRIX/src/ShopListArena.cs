using UnityEngine;

/// <summary>
/// Empty list row type.
/// </summary>
public class ShopListArena : UIScrollListBase
{
    
}
