/*
 * Groups inspector-assigned attachment points: five LinkPoint slots plus head and both foot
 * transforms.
 */
using UnityEngine;

public class PlayerLinkPoint : MonoBehaviour
{
    public LinkPoint linkPointBow;

    public LinkPoint linkPointString;

    public LinkPoint linkPointArrow;

    public LinkPoint linkPointCbArrow;

    public LinkPoint linkPointCbArrowL;

    public Transform linkDummyHead;

    /// <summary>
    /// PlayerSaddle reads both foot transforms when activating its stirrup.
    /// </summary>
    public Transform linkLeftFoot;

    public Transform linkRightFoot;
}
