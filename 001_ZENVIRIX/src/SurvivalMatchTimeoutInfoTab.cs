/*
 * An empty subclass that keeps SurvivalResultUserInfoTab's behaviour unchanged.
 */
using UnityEngine;

public class SurvivalMatchTimeoutInfoTab : SurvivalResultUserInfoTab 
{
    
}
