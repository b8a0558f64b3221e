/*
 * Declares an empty list entry type that adds nothing to UIScrollListBase.
 */
using UnityEngine;

public class ActiveSkillEnchantListItem : UIScrollListBase
{
    
}
