/*
 * Fixed Unity layer numbers for character and shadow objects.
 */
using UnityEngine;

public class CommonConstants
{
    public const int CharacterLayerNo = 19;
    public const int ShadowLayerNo = 14;
}
