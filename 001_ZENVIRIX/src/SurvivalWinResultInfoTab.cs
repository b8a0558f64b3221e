/*
 * Empty subclass, so it behaves exactly like SurvivalResultUserInfoTab.
 */
using UnityEngine;

public class SurvivalWinResultInfoTab : SurvivalResultUserInfoTab 
{
    
}
