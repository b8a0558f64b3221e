/*
 * Has no members; it runs SurvivalResultUserInfoTab's behaviour unchanged.
 */
using UnityEngine;

public class SurvivalRunawayResultInfoTab : SurvivalResultUserInfoTab 
{
    
}
